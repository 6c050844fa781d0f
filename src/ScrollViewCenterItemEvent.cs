using UnityEngine;

/// <summary>
/// The shop's scroll view of brand logos, one child of grid per brand, named by its Brand value.
/// Centring an item (clicking it, or moveTo) is told to onCenteredItemChange.
/// </summary>
public class ScrollViewCenterItemEvent : MonoBehaviour
{
    public delegate void OnCenteredItemChange(GameObject centeredObject);
    public OnCenteredItemChange onCenteredItemChange;

    public Transform grid;

    /// <summary>
    /// Puts the scroll view back at pos and centres the item named by that brand value.
    /// </summary>
    public void moveTo(int brand, Vector3 pos)
    {
        transform.localPosition = pos;
        centerOn(grid.Find(brand.ToString()).gameObject);
    }

    public void centerOn(GameObject item)
    {
        if (onCenteredItemChange != null)
        {
            onCenteredItemChange(item);
        }
    }
}
