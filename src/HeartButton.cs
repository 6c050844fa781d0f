/*
 * Toggles a heart menu: each click flips isOpen and swaps the icon between the heart and
 * heart-circle sprites. Opening plays the camera and Instagram button tweens forward, and closing
 * plays them in reverse. Both directions restart the icon's scale tween. isOpen starts false, so
 * the first click opens the menu.
 */
using UnityEngine;

public class HeartButton : MonoBehaviour {
    bool isOpen;
    private readonly string HEART_SPRITE_NAME = "ui_heart";
    private readonly string HEART_CIRCLE_SPRITE_NAME = "ui_heart_circle";

    public TweenReseter cameraButtonTweenReseter;
    public TweenReseter instaButtonTweenReseter;
    public UISprite iconUISprite;

    private TweenScale iconAnim;

    void Awake() {
        iconAnim = iconUISprite.GetComponent<TweenScale>();
    }

    public void onClick() {
        if (!isOpen) {
            isOpen = true;
            iconUISprite.spriteName = HEART_CIRCLE_SPRITE_NAME;
            // Resizes the widget to the newly assigned sprite's pixel size.
            iconUISprite.MakePixelPerfect();
            
            cameraButtonTweenReseter.playForward();
            instaButtonTweenReseter.playForward();

            iconAnim.ResetToBeginning();
            iconAnim.PlayForward();
        }
        else {
            isOpen = false;
            iconUISprite.spriteName = HEART_SPRITE_NAME;
            iconUISprite.MakePixelPerfect();

            cameraButtonTweenReseter.playReverse();
            instaButtonTweenReseter.playReverse();

            // The icon's scale tween plays forward from its start on both open and close.
            iconAnim.ResetToBeginning();
            iconAnim.PlayForward();
        }
    }
}
