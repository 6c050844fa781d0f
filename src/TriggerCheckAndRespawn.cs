/*
 * Moves the parent of any tagged collider entering this trigger to local x respawnPosX, keeping
 * its y, while z becomes 0 from the Vector2. Example: (-15, 3) with respawnPosX 20 becomes (20,
 * 3).
 */
using UnityEngine;

public class TriggerCheckAndRespawn : MonoBehaviour {
    public string comparisonTag;
    public float respawnPosX;

    void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag(comparisonTag)) {
                other.transform.parent.localPosition = new Vector2(respawnPosX, other.transform.parent.localPosition.y);
        }
    }
}
