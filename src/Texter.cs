/*
 * Shows a text label from a pool: gen takes the next pooled object, resets its scale and writes
 * the given string into it. A static instance gives other code access, and the first Texter to
 * wake keeps that instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Texter : MonoBehaviour {
    public EZObjectPools.EZObjectPool textPool;

    public static Texter instance { get; set; }

    void Awake() {
        if (instance == null) {
            instance = GetComponent<Texter>();
        }
    }

    public void gen(string label) {
        GameObject target;
        // An empty pool gives no label to write.
        if (!textPool.TryGetNextObject(Vector3.zero, Quaternion.identity, out target)) {
            return;
        }
        target.transform.localScale = Vector3.one;
        target.GetComponent<UILabel>().text = label;
    }
}
