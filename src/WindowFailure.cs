/*
 * Shows a smart banner ad while the failure window lives, then resets the main banners and removes
 * the ad on destroy.
 */
using UnityEngine;

public class WindowFailure : Window {

	void Start () {
		AdMobAndroid.createBanner ("YOUR_ADMOB_AD_UNIT_ID", AdMobAndroidAd.SmartBanner, AdMobAdPlacement.Lose);
	}
	
	void Update () {
	
	}
	
	void OnDestroy() {		
		IAS_Manager.Instance.ResetMainBanners();
		
		AdMobAndroid.destroyBanner();
	}
}
