/*
 * Shows a floating damage number at a world point, and sets an attached TweenPosition to move it
 * one world unit up from there. Awake caches the TextMesh, TweenPosition and transform that show
 * uses, so show must run after Awake.
 */
using UnityEngine;

public class DamageLabel : MonoBehaviour {
    /// <summary>
    /// One damage threshold. Keep pivots in ascending ChangeValue order, because show takes the
    /// last entry the damage reaches.
    /// </summary>
    [System.Serializable]
    public struct Pivot {
        public long ChangeValue;
        public Color color;
        public int fontSize;
    }
    public Color defaultColor;
    public int defaultFontSize;
    public Pivot[] pivots;
    public Vector3 deltaPos;

    TextMesh thisLabel;
    Transform thisTrans;
    TweenPosition tweenPosition;
    void Awake() {
        thisLabel = GetComponent<TextMesh>();
        GetComponent<MeshRenderer>().sortingOrder =11;
        tweenPosition = GetComponent<TweenPosition>();
        thisTrans = transform;
    }

    public void show(long damage,Vector3 worldPos) {
        thisTrans.position = worldPos + deltaPos;
        tweenPosition.from = thisTrans.position;
        tweenPosition.to = worldPos + deltaPos +new Vector3(0,1,0);
        Color willChangeColor = defaultColor;
        int willChangeFontSize = defaultFontSize;

        // Scans from the end. With ChangeValue 100 and 1000, a damage of 500 skips 1000 and
        // matches 100. Below every threshold the defaults stay.
        for (int i = pivots.Length - 1; i >= 0; i--) {
            if (damage >= pivots[i].ChangeValue) {
                willChangeColor = pivots[i].color;
                willChangeFontSize = pivots[i].fontSize;
                break;
            }
        }
        thisLabel.color = willChangeColor;
        thisLabel.text = "-" + damage;
        thisLabel.fontSize = willChangeFontSize;
    }

}
