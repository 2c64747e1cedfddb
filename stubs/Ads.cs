// Stand-ins for the AdMob plugin, Google Analytics and the banner manager (IAS_Manager). No ad
// or analytics service is reached: each call prints what it was asked. A requested interstitial
// is ready at once.
using System;

public enum AdMobAndroidAd { BANNER, SmartBanner }

public enum AdMobAdPlacement { BOTTOM_CENTER, LevelSelection, Lose }

public static class AdMobAndroid {
	static bool interstitialReady;

	public static void init(string publisherId) { Console.WriteLine("AdMob init " + publisherId); }
	public static void requestInterstital(string adUnitId) {
		Console.WriteLine("AdMob requestInterstital " + adUnitId);
		interstitialReady = true;
	}
	public static bool isInterstitalReady() { return interstitialReady; }
	public static void displayInterstital() {
		Console.WriteLine("AdMob displayInterstital");
		interstitialReady = false;
	}
	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) {
		Console.WriteLine("AdMob createBanner " + type + " " + placement);
	}
	public static void destroyBanner() { Console.WriteLine("AdMob destroyBanner"); }
	public static void hideBanner(bool hide) { Console.WriteLine("AdMob hideBanner " + hide); }
}

public class GoogleAnalytics {
	public static GoogleAnalytics instance = new GoogleAnalytics();
	public void LogScreen(string title) { Console.WriteLine("Analytics screen " + title); }
	public void LogEvent(string category, string action) { Console.WriteLine("Analytics event " + category + ": " + action); }
}

public class IAS_Manager {
	public static IAS_Manager Instance = new IAS_Manager();
	public void ResetMainBanners() { Console.WriteLine("IAS ResetMainBanners"); }
}
