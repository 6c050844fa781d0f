/*
 * Brand shop screen. The scroll view reports the centered item, whose GameObject name is parsed as
 * a brand number and becomes the cursor. On a change it shows only that brand's panel, highlights
 * its navigation sprite, focuses its logo, resets the furniture list scroll, plays the switch
 * tweens, notifies the logo button and plays a sound. The arrays are indexed by cursor plus 1, so
 * brand -1 maps to index 0.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    public LogoNavigator logoNavigator;
    public UISprite[] navigations;
    public GameObject[] brand;

    public TweenPosition switchAnimFunitureList;
    public TweenPosition generalSwitchAnimBG;
    public UIScrollView funitureListUIScrollView;
    public ScrollViewCenterItemEvent scrollViewCenterItemEvent;
	public BrandLogoButtonEventHandler brandLogoButton;

    public GameObject generalFurnitureBG;

    /// <summary>
    /// NAVIGATION_ON colors the current brand's navigation sprite, and NAVIGATION_OFF colors all
    /// the others.
    /// </summary>
    readonly Color NAVIGATION_ON = TanUtil.getColorBaseFloat(202, 40, 65, 255);
    readonly Color NAVIGATION_OFF = TanUtil.getColorBaseFloat(62,62,62,77);

    int cursor;

    void Awake()
    {
        scrollViewCenterItemEvent.onCenteredItemChange += OnCenterCallback;
    }

    public void OnCenterCallback(GameObject centeredObject)
    {
        // int.Parse throws if the centered object's name is not an integer, so item names must be
        // brand numbers such as "-1" or "0".
        int centeredBrand = int.Parse(centeredObject.name);
        if (cursor != centeredBrand)
        {
            cursor = centeredBrand;
            updateUI();
            funitureListUIScrollView.ResetPosition();
            playSwitchAnim();
            brandLogoButton.onCenterBrandChange((Brand)centeredBrand);
            SoundManager.instance.playEffect("button");
        }
    }

    void OnEnable()
    {
        // -2 matches no centered item, so the first callback after enabling always counts as a
        // change. Example: moveTo(-1), then the item named "-1" is centered, the cursor becomes
        // -1, and index 0 is shown.
        cursor = -2;
        scrollViewCenterItemEvent.moveTo(cursor + 1, new Vector3(600, 677, 0));
    }

    void updateUI()
    {
        activeBrandOnlyPlacedCursor();
        updateNavigation();
        updateBrandLogo();
    }

    void activeBrandOnlyPlacedCursor()
    {
        for (int i = 0; i < brand.Length; i++)
        {
            brand[i].SetActive(false);
        }
        // cursor plus 1 must be a valid index into brand, and the same holds for navigations and
        // the logo focus.
        brand[cursor + 1].SetActive(true);
    }

    void updateNavigation()
    {
        for (int i = 0; i < navigations.Length; i++)
        {
            navigations[i].color = NAVIGATION_OFF;
        }
        navigations[cursor + 1].color = NAVIGATION_ON;
    }

    void updateBrandLogo()
    {
        logoNavigator.focus(cursor + 1);
    }
    void playSwitchAnim()
    {
        // The unbranded brand hides the general background and skips its tween. Other brands show
        // it and replay the tween.
        if (cursor == (int)Brand.UNBRANDED)
        {
            generalFurnitureBG.SetActive(false);
        }
        else
        {
            generalFurnitureBG.SetActive(true);
            generalSwitchAnimBG.ResetToBeginning();
            generalSwitchAnimBG.PlayForward();
        }

        switchAnimFunitureList.ResetToBeginning();
        switchAnimFunitureList.PlayForward();
    }
}
