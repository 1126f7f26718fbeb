// Stand-in for the game's ads manager over the ad networks, which can't run here: each call only
// prints what was asked.
public static class AdsManager
{
    public static void HideBannerAd()
    {
        System.Console.WriteLine("ads: banner hidden");
    }

    public static void ShowInterstitialStatic()
    {
        System.Console.WriteLine("ads: interstitial shown");
    }

    public static void ShowUnityAd()
    {
        System.Console.WriteLine("ads: video ad shown");
    }
}
