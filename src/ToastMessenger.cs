/*
 * Shows short pooled toast messages, tinted for good or bad news, with optional translation and an
 * optional sound. Awake sets a static instance and marks the object to survive scene loads.
 * toastOnce stores a pref flag keyed by the message so that a message is shown at most once.
 */
using UnityEngine;
using EZObjectPools;
using UnityEngine.UI;

public class ToastMessenger : MonoBehaviour {
    public EZObjectPool messagePool;
    public bool translate;
    public static ToastMessenger instance { get; set; }
    bool created;
    public Color positiveColor;
    public Color negativeColor;

    void Awake() {
        if (!created) {
            DontDestroyOnLoad(gameObject);
            created = true;
        }
        else {
            Destroy(gameObject);
        }
        // Each Awake overwrites instance with this component.
        instance = GetComponent<ToastMessenger>();
    }
    /// <summary>
    /// Takes a pooled message object without setting its text or color.
    /// </summary>
    public void toast() {
        GameObject target;
        messagePool.TryGetNextObject(new Vector3(0, 0, 0), Quaternion.identity, out target);
    }

    public void toast(string message,bool positive = true, string soundEffectName = " ") {
        GameObject target;
        messagePool.TryGetNextObject(new Vector3(0, 0, 0), Quaternion.identity, out target);
        target.transform.localScale = Vector3.one;
        // With translate on, the label has to sit on the pooled object itself; otherwise the first
        // label found on it or its children is used.
        if (translate) {
            target.GetComponent<UILabel>().text = LanguageManager.instance.translate(message);
        }
        else {
            target.GetComponentInChildren<UILabel>().text = message;
        }
        if (positive) {
            // The background sprite is taken from the first child of the pooled object.
            target.transform.GetChild(0).GetComponent<UISprite>().color = positiveColor;
            
        }else {
            target.transform.GetChild(0).GetComponent<UISprite>().color = negativeColor;
        }
        // A single space is the "no sound" value, and it is also the default.
        if (!soundEffectName.Equals(" ")) {
            SoundManager.instance.playEffect(soundEffectName, false, false);
        }
    }

    public void toastOnce(string message, string soundEffectName = " ") {
        int didToast = PrefManager.instance.getIntValue(message);
        // The message text itself is the pref key, so each distinct message is shown once and
        // later calls do nothing.
        if (didToast.Equals(PrefManager.NULL) || didToast.Equals(PrefManager.FALSE)) {
            toast(message, true, soundEffectName);
            PrefManager.instance.setIntValue(message, PrefManager.TRUE);
        }
    }
}
