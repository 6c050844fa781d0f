/*
 * Draws a 0-to-1 bar by resizing the foreground sprite's width. Setting Value wraps it into range,
 * stores it, resizes the bar and then fires onValueChangedEvent. setVisible hides both sprites by
 * clearing their colours and restores the colours cached in Awake.
 */
using UnityEngine;
using UnityEngine.Events;

public class Slider : MonoBehaviour {
    public SpriteRenderer foreGround;
    public SpriteRenderer backGround;
    public UnityEvent onValueChangedEvent;

    private Color fgOrigin;
    private Color bgOrigin;
    private float value;
    private Vector2 foreGroundSize;
    public float Value
    {
        get { return value; }
        set
        {
            onValueChanged(value);
            onValueChangedEvent.Invoke();
        }
    }

    void Awake() {
        foreGroundSize = foreGround.size;
        fgOrigin = foreGround.color;
        bgOrigin = backGround.color;
    }

    protected virtual void onValueChanged(float value) {
        if (value > 1)
        {
            // Keeps only the fractional part above 1: 1.25 becomes 0.25, while exactly 1 stays
            // full.
            value -= (int)value;
        }
        else if (value < 0)
        {
            // A negative value becomes the fractional part of its magnitude: -1.75 gives 0.75.
            value = -value - (int)-value;
        }
        this.value = value;
        update();
    }

    void update() {
        float willChangeSpriteSizeX = foreGroundSize.x * value;
        foreGround.size = new Vector2(willChangeSpriteSizeX, foreGroundSize.y);
    }

    public void setVisible(bool isVisible) {
        if (isVisible) {
            foreGround.color = fgOrigin;
            backGround.color = bgOrigin;
        } else {
            foreGround.color = Color.clear;
            backGround.color = Color.clear;
        }
    }
}
