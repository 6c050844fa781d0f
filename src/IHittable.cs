/// <summary>
/// On whatever carries a block's collider: PoPongPlayer turns a raycast hit into the block it
/// belongs to.
/// </summary>
public interface IHittable
{
	Block getHittedBlock();
}
