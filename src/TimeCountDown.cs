/*
 * Shows the time left in a repeating countdown of timeSec seconds. Its start time is saved in
 * PlayerPrefs under a key per id, so the countdown keeps running across sessions. A coroutine
 * redraws it every 0.3 seconds, and when the time is up it restarts from now and fires onMeetZero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Text;

public class TimeCountDown : MonoBehaviour {
    public COUNTER_TYPE counterType;
    public string id;
    public UILabel display;
    public int timeSec;
    public EventDelegate onMeetZero;
    const string PREF_PIVOT_TIME = "pivotTime";
    const string DEFAULT_TIME = "0";

    DateTime oldDate;
    DateTime currentDate;
    TimeSpan difference;
    bool isInit;

    StringBuilder sb = new StringBuilder();
    WaitForSeconds waitTick = new WaitForSeconds(0.3f);

    void Start() {
        // A missing key is stored as "0", which DateTime.FromBinary reads as DateTime.MinValue.
        // The elapsed time is then huge, so the first tick resets the countdown and fires
        // onMeetZero.
        if (!PlayerPrefs.HasKey(PREF_PIVOT_TIME + id)) {
            PlayerPrefs.SetString(PREF_PIVOT_TIME + id, DEFAULT_TIME);
        }
        oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(PREF_PIVOT_TIME + id)));
        isInit = true;
    }

    void OnEnable() {
        StartCoroutine(tickCoroutine());
    }

    IEnumerator tickCoroutine() {
        while (true) {
            yield return waitTick;
            displayTime();
        }
    }

    public void displayTime() {
        // Guards calls made before Start has loaded the pivot time.
        if (!isInit) {
            return;
        }
        
        currentDate = System.DateTime.Now;
        difference = currentDate.Subtract(oldDate);

        // Clamping before the cast keeps a very long gap, such as one from DateTime.MinValue, from
        // overflowing int.
        int elapsedSeconds = (int)Math.Min(difference.TotalSeconds, int.MaxValue);

        if (elapsedSeconds >= timeSec) {
            reset();
            if (onMeetZero != null) {
                onMeetZero.Execute();
            }
        }

        int cdTime = timeSec - elapsedSeconds;

        // Example: cdTime 3725 splits into 1 h, 2 min and 5 s, shown as 01:02:05 in HMS or as
        // 02:05 in MS, which drops the hours.
        int hour = cdTime / 3600;
        int min = (cdTime - hour * 3600) / 60;
        int sec = cdTime - min * 60 - hour * 3600;

        TanUtil.clear(sb);
        switch (counterType) {
            case COUNTER_TYPE.HMS:
                sb.Append(hour.ToString("D2")).Append(":").Append(min.ToString("D2")).Append(":").Append(sec.ToString("D2"));
                break;
            case COUNTER_TYPE.MS:
                sb.Append(min.ToString("D2")).Append(":").Append(sec.ToString("D2"));
                break;
        }
        display.text = sb.ToString();
    }

    public void reset() {
        // The binary form is saved as text so that the pivot, including its DateTime kind,
        // survives a restart.
        long temp = DateTime.Now.ToBinary();
        PlayerPrefs.SetString(PREF_PIVOT_TIME + id, temp.ToString());
        oldDate = DateTime.FromBinary(temp);
    }
}
