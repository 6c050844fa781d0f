using UnityEngine;

// The logo and name of the brand whose page the shop shows.
public class BrandLogoButtonEventHandler : MonoBehaviour
{
    public UISprite logo;
    public UILabel brandName;

    public void onCenterBrandChange(Brand brand)
    {
        logo.spriteName = Singleton<FunitureInfos>.Instance.getBrandUISpriteName(brand);
        brandName.text = Singleton<FunitureInfos>.Instance.getBrandName(brand);
    }
}
