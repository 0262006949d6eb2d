// Stand-in for the game's ad layer (Unity Ads and AdMob), which is not in this repository and can't be had here:
// each call says on the console which ad it shows or hides.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowUnityAddAndAdmob() => Console.WriteLine("Ad: Unity Ads video and AdMob interstitial");
    public void HideBanner() => Console.WriteLine("Ad: banner hidden");
    public void ShowInterstitialAndUnityFunc() => Console.WriteLine("Ad: AdMob interstitial and Unity Ads video");
    public void ShowUnityAdd() => Console.WriteLine("Ad: Unity Ads rewarded video");
}
