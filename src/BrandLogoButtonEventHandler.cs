using UnityEngine;

/// <summary>
/// The logo and name of the brand whose page the shop shows; a click plays that brand's PoPong stage.
/// </summary>
public class BrandLogoButtonEventHandler : MonoBehaviour
{
    public UISprite logo;
    public UILabel brandName;
    public GoPopongScene goPopongScene;

    Brand brand = Brand.UNBRANDED;

    public void onCenterBrandChange(Brand brand)
    {
        this.brand = brand;
        logo.spriteName = Singleton<FunitureInfos>.Instance.getBrandUISpriteName(brand);
        brandName.text = Singleton<FunitureInfos>.Instance.getBrandName(brand);
    }

    /// <summary>
    /// The unbranded page has no stage.
    /// </summary>
    public void onClick()
    {
        if (brand == Brand.UNBRANDED) return;
        PrefManager.instance.setIntValue("selectedStageBrand", (int)brand);
        goPopongScene.onClick();
    }
}
