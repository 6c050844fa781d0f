/// <summary>
/// A moving part of a piece of furniture, found in its children: it follows the piece's rotation
/// and draws over the piece's sorting order.
/// </summary>
public interface IFunitureAnimation
{
    void onChangeRotation(int rotation);
    void onChangeSortingOrder(int sortingOrder);
}
