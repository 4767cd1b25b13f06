// Stand-in for the ad plug-ins, AdMob (AdmobInfo) and Unity Ads (UnityAdsInfo, Ads.MyUnityADS): no ad network here.
// The flags start empty; nothing loads or shows an ad by itself, and a test sets the flags as a plug-in would.
public static class AdmobInfo
{
	public static string IsAdInterstitial = "";
	public static string IsVideoLoaded = "";
	public static string IsVideoShowed = "";
	public static string BannerCmd = "";
}

public static class UnityAdsInfo
{
	public static string Ads_Flow = "";
}

namespace Ads
{
	public static class MyUnityADS
	{
		public static bool IsReady() => false;

		public static void ShowRewardedAd() { }
	}
}
