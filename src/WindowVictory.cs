/*
 * Shows a bottom banner ad while the victory window is open, and a one-time rate-me popup when the
 * current level index is 2. Destroying the window removes the banners.
 */
using UnityEngine;

public class WindowVictory : Window {

	void Start ()
    {
        AdMobAndroid.createBanner("YOUR_BANNER_AD_UNIT_ID", AdMobAndroidAd.BANNER, AdMobAdPlacement.BOTTOM_CENTER);

        if(PlayerInfo.rateMeShown == false && GameManager.Instance.currentLevelIndex == 2)
        {
            Instantiate(GameManager.Instance.prefabs.popUpRateMe);
            PlayerInfo.rateMeShown = true;
            PlayerInfo.SaveValues();
        }
	}
	
    void OnDestroy()
    {
        IAS_Manager.Instance.ResetMainBanners();
        AdMobAndroid.destroyBanner();
    }
}
