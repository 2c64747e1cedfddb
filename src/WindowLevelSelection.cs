/*
 * Logs the level selection screen to analytics and shows a smart banner ad that is removed when
 * the window is destroyed.
 */
using UnityEngine;

public class WindowLevelSelection : Window {
	
	void Start()
	{
		GoogleAnalytics.instance.LogScreen("Level Selection");
		
		AdMobAndroid.createBanner ("YOUR_ADMOB_AD_UNIT_ID", AdMobAndroidAd.SmartBanner, AdMobAdPlacement.LevelSelection);
	}
	
	void OnDestroy() {
		AdMobAndroid.destroyBanner();
	}
}
