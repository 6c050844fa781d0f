/*
 * Spawns a random number of pooled reward objects at random spots across a screen-sized area. Each
 * one is then sent toward a UI target with random timing values.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardSomething : MonoBehaviour {
    public EZObjectPools.EZObjectPool rewardPool;
    public int minSomethingNum;
    public int maxSomethingNum;
    public Camera uiCamera;
    public Transform moveTargetUITrans;
    private Vector2 uiBoundary;
    Vector3 moveTarget = Vector3.zero;

    void Awake() {
        // Screen size is read only once, so a later resolution change does not resize the spawn
        // area.
        uiBoundary = new Vector2(Screen.width, Screen.height);
    }

    public void playRewardAnimation() {
        // The integer Random.Range excludes its upper bound, so the +1 makes maxSomethingNum
        // reachable: min 2 and max 4 give 2, 3 or 4 objects.
        int rewardNum = Random.Range(minSomethingNum, maxSomethingNum + 1);

        for (int i = 0; i < rewardNum; i++) {
            // Positions are centred on the parent's origin: a 1080x1920 screen gives x in
            // -540..540 and y in -960..960.
            float halfWidth = uiBoundary.x / 2.0f;
            float halfHeight = uiBoundary.y / 2.0f;
            float posX = Random.Range(-halfWidth, halfWidth);
            float posY = Random.Range(halfHeight, -halfHeight);

            GameObject target;
            rewardPool.TryGetNextObject(new Vector3(posX, posY, 0), Quaternion.identity, out target);

            target.transform.localPosition = new Vector3(posX, posY, 0);

            // The target's world position is read again for each object, so it follows the UI
            // transform if that moves.
            moveTarget = moveTargetUITrans.position;

            target.GetComponent<Move>().moveInstantTargetAfter(moveTarget, Random.Range(0.1f, 0.2f), Random.Range(0.3f, 0.5f));
        }

    }
}
