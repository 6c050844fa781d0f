/*
 * Mirrors one stored pref value into a set of labels, polling it every 0.05 seconds while the
 * component is enabled. OnEnable restarts the polling coroutine and OnDisable stops it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DataType = PrefToLabel.DataType;

public class SyncPrefData : MonoBehaviour {
    public UILabel[] displayer;
    public DataType dataType;
    public string prefName;

    string dataText;
    Coroutine syncCoroutine;

    public void syncronize() {
        switch (dataType) {
            // Only Int and Long are read; any other type leaves dataText as it was, which is null
            // before the first read.
            case DataType.Int:
                dataText = PrefManager.instance.getIntValue(prefName).ToString();
                break;
            case DataType.Long:
                dataText = PrefManager.instance.getLongValue(prefName).ToString();
                break;
        }

        for (int i = 0; i < displayer.Length; i++) {
            displayer[i].text = dataText;
        }


    }

    IEnumerator syncronizeCoroutine() {
        WaitForSeconds wait = new WaitForSeconds(0.05f);
        while (true) {
            syncronize();
            yield return wait;
        }
    }

    void OnEnable() {
        startSync();
    }

    private void startSync() {
        // Stopping first keeps repeated enables from running two polling loops at once.
        stopSync();
        syncCoroutine = StartCoroutine(syncronizeCoroutine());
    }

    private void stopSync() {
        if (syncCoroutine != null) {
            StopCoroutine(syncCoroutine);
        }
    }

    void OnDisable() {
        stopSync();
    }
}
