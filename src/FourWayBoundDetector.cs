/*
 * Detects colliders around a sprite by casting twelve short 2D rays, three from each side of its
 * bounds, and reports per side whether any ray hit. castRay must run first and again after every
 * move, because the four query methods only read the hits it stored last. Before any cast the
 * stored hits are empty, so the queries report nothing found. The ray origins sit slightly inside
 * the sprite's edges, using half sizes measured once in Start.
 */
using UnityEngine;

public class FourWayBoundDetector : MonoBehaviour {

	public SpriteRenderer boundOwnerSprite;
	public Transform boundOwnerTrans;		
	public float rayLength;
	public LayerMask layerMask;

	/// <summary>
	/// Half of the sprite's world bounds minus a small inset, set once in Start. Later changes to
	/// the sprite's size or scale are not picked up.
	/// </summary>
	float characterHalfWidth;
	float characterHalfHeight;

	/// <summary>
	/// Results of the last castRay, three per direction: the two corners and the center of that
	/// side.
	/// </summary>
	RaycastHit2D upRightHit;
	RaycastHit2D upCenterHit;
	RaycastHit2D upLeftHit;

	RaycastHit2D downRightHit;
	RaycastHit2D downCenterHit;
	RaycastHit2D downLeftHit;

	RaycastHit2D rightUpHit;
	RaycastHit2D rightCenterHit;
	RaycastHit2D rightDownHit;

	RaycastHit2D leftUpHit;
	RaycastHit2D leftCenterHit;
	RaycastHit2D leftDownHit;

	/// <summary>
	/// Inset that moves the ray origins just inside the sprite's edges. Example: a sprite 1 unit
	/// wide gives a half width of 0.5 - 0.04 = 0.46.
	/// </summary>
	const float OUT_OF_OWNER_BOUND = 0.04f;

	// Use this for initialization
	void Start () {
		characterHalfWidth = boundOwnerSprite.bounds.size.x / 2f - OUT_OF_OWNER_BOUND;
		characterHalfHeight = boundOwnerSprite.bounds.size.y / 2f - OUT_OF_OWNER_BOUND;
		
	}

	public void castRay(){

		// Up rays start on the top edge at the right corner, the center and the left corner; down
		// rays mirror them on the bottom edge.
		Vector2 origin = new Vector2 (boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y + characterHalfHeight);
		upRightHit = Physics2D.Raycast (origin, Vector2.up, rayLength, layerMask);
		
		origin = new Vector2 (boundOwnerTrans.position.x, boundOwnerTrans.position.y + characterHalfHeight);
		upCenterHit = Physics2D.Raycast (origin, Vector2.up, rayLength, layerMask);
		
		origin = new Vector2 (boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y + characterHalfHeight);
		upLeftHit = Physics2D.Raycast (origin, Vector2.up, rayLength, layerMask);
		

		
		origin = new Vector2 (boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y - characterHalfHeight);
		downRightHit = Physics2D.Raycast (origin, Vector2.down, rayLength, layerMask);
		
		origin = new Vector2 (boundOwnerTrans.position.x, boundOwnerTrans.position.y - characterHalfHeight);
		downCenterHit = Physics2D.Raycast (origin, Vector2.down, rayLength, layerMask);
		
		origin = new Vector2 (boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y - characterHalfHeight);
		downLeftHit = Physics2D.Raycast (origin, Vector2.down, rayLength, layerMask);
		


		// Side rays reuse the corner points, with the center height in between, so each corner
		// origin is cast twice: once vertically and once horizontally.
		origin = new Vector2 (boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y + characterHalfHeight);
		rightUpHit = Physics2D.Raycast (origin, Vector2.right, rayLength, layerMask);
		
		origin = new Vector2 (boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y);
		rightCenterHit = Physics2D.Raycast (origin, Vector2.right, rayLength, layerMask);
		
		origin = new Vector2 (boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y - characterHalfHeight);
		rightDownHit = Physics2D.Raycast (origin, Vector2.right, rayLength, layerMask);
		

		origin = new Vector2 (boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y + characterHalfHeight);
		leftUpHit = Physics2D.Raycast (origin, Vector2.left, rayLength, layerMask);
		
		origin = new Vector2 (boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y);
		leftCenterHit = Physics2D.Raycast (origin, Vector2.left, rayLength, layerMask);
		
		origin = new Vector2 (boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y - characterHalfHeight);
		leftDownHit = Physics2D.Raycast (origin, Vector2.left, rayLength, layerMask);
			
	}

	/// <summary>
	/// True when any of the three upward rays hit a collider on layerMask within rayLength; the
	/// checks stop at the first hit.
	/// </summary>
	public bool isSomethingExistOnTop(){		
		if (upRightHit.collider != null) {
			return true;
		} 
		
		if (upCenterHit.collider != null) {		
			return true;
		}
		
		if (upLeftHit.collider != null) {		
			return true;
		}
		return false;
		
	}
	
	/// <summary>
	/// Same rule as the top check, for the three downward rays.
	/// </summary>
	public bool isSomethingExistOnBottom(){		
		if (downRightHit.collider != null) {
			return true;
		} 
		
		if (downCenterHit.collider != null) {		
			return true;
		}
		
		if (downLeftHit.collider != null) {		
			return true;
		}
		return false;
		
	}
	
	
	/// <summary>
	/// Same rule as the top check, for the three rightward rays.
	/// </summary>
	public bool isSomethingExistOnRight(){
		
		if (rightUpHit.collider != null) {
			return true;
		} 
		
		if (rightCenterHit.collider != null) {		
			return true;
		}
		
		if (rightDownHit.collider != null) {		
			return true;
		}
		return false;
		
	}
	
	/// <summary>
	/// Same rule as the top check, for the three leftward rays.
	/// </summary>
	public bool isSomethingExistOnLeft(){
		
		if (leftUpHit.collider != null) {
			return true;
		} 
		
		if (leftCenterHit.collider != null) {		
			return true;
		}
		
		if (leftDownHit.collider != null) {		
			return true;
		}
		return false;
		
	}
}
