/*
 * Keeps a shadow under a moving object by casting a ray down onto the Collision layer every
 * checkInterval seconds and placing the shadow just above the hit. It also copies the current
 * character's sprite onto this object's SpriteRenderer.
 */
using UnityEngine;
using System.Collections;

public class ShadowMaker : MonoBehaviour {
    public Transform thisTrans;
    public Transform shadowTrans;
    LayerMask layerMask;
    public float checkInterval = 0.05f;

    void Start() {
        StartCoroutine("setShadowPosition");
        layerMask = LayerMask.GetMask("Collision");
        Sprite sprite = CharacterData.instance.infos[PrefManager.instance.getIntValue("currentCharacter")].sprite;
        GetComponent<SpriteRenderer>().sprite = sprite;
    }
    IEnumerator setShadowPosition() {
        WaitForSeconds wait = new WaitForSeconds(checkInterval);
        while (true) {
            // The ray starts 2.4 units below the object and the shadow sits 2.3 above the hit, so
            // ground hit at y -5 puts the shadow at y -2.7.
            Vector2 origin = new Vector2(thisTrans.position.x, thisTrans.position.y - 2.4f);
            RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.down, 200, layerMask);
            shadowTrans.position = new Vector2(thisTrans.position.x, hit.point.y + 2.3f);
            yield return wait;
        }
    }
}
