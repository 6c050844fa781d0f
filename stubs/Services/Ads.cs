// Stands in for the maker's ad SDK: C_AD (interstitial and rewarded video ads) and
// Percent.CrossPromotion (the SDK's switch for showing its ads). No ad network is reached; showing
// an ad prints a line, and a rewarded video counts as watched to the end.
using UnityEngine;
using UnityEngine.Events;

public class C_AD
{
    public static readonly C_AD instance = new C_AD();

    public void ShowInterstitialAd()
    {
        Engine.Out.WriteLine("ads: interstitial ad shown");
    }

    public void ShowRewardedVideo(UnityEvent onRewarded)
    {
        Engine.Out.WriteLine("ads: rewarded video played");
        onRewarded.Invoke();
    }
}

namespace Percent
{
    public static class CrossPromotion
    {
        static bool adsOn;

        /// <summary>
        /// Turns the SDK's ads on or off; the lobby turns them on while "noAds" is 0.
        /// </summary>
        public static void showAds(bool on)
        {
            adsOn = on;
            Engine.Out.WriteLine("ads: cross promotion " + (on ? "on" : "off"));
        }

        public static bool isInterstitialShowable()
        {
            return adsOn;
        }
    }
}
