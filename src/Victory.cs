/*
 * Game state shown on winning. Entering freezes time and shows the victory window below level
 * index 3, or the end-game window otherwise. It then stops looped sound, plays cheering and
 * requests an interstitial ad unless one is pending; leaving restores time scale 1.
 */
using UnityEngine;

public class Victory : IGameState {
	public Victory() {
    }
    public void Initialize (int index) {

    }
	
    public void OnEnter() {	
		GoogleAnalytics.instance.LogScreen("Victory level " + (GameManager.Instance.currentLevelIndex -1));

		Time.timeScale = 0;
		GameObject win;
		
		if (GameManager.Instance.currentLevelIndex < 3) {	
			win = Object.Instantiate(GameManager.Instance.prefabs.windowVictory) as GameObject;
		} else {
			win = Object.Instantiate(GameManager.Instance.prefabs.windowEndGame) as GameObject;
		}	
		SoundManager.Instance.StopLoopedSound();
		SoundManager.Instance.PlaySound("sfx_cheering", win);

		if (!GameManager.Instance.isInterstitialPending()) {
			AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
			GameManager.Instance.setInterstitialPending(true);
		}

    }	

    public void OnExit() {
		Time.timeScale = 1;
    }	

    public void Update() {

    }
}
