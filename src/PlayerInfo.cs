/*
 * Holds the player's progress and settings in static fields. Init reads them from PlayerPrefs with
 * defaults (sound on, level 1 unlocked), and SaveValues writes them back and saves; bools are
 * stored as 1 or 0.
 */
using UnityEngine;

/// <summary>
/// The player's saved settings and progress.
/// </summary>
public static class PlayerInfo {
	public static int currentPlay;
	public static bool soundOn = true;
	public static int currentUnlockedLevel = 1;
	public static bool rateMeShown;

	public static void Init() {
		currentPlay = PlayerPrefs.GetInt("currentPlay", 0);
		soundOn = PlayerPrefs.GetInt("soundOn", 1) == 1;
		currentUnlockedLevel = PlayerPrefs.GetInt("currentUnlockedLevel", 1);
		rateMeShown = PlayerPrefs.GetInt("rateMeShown", 0) == 1;
	}

	public static void SaveValues() {
		PlayerPrefs.SetInt("currentPlay", currentPlay);
		PlayerPrefs.SetInt("soundOn", soundOn ? 1 : 0);
		PlayerPrefs.SetInt("currentUnlockedLevel", currentUnlockedLevel);
		PlayerPrefs.SetInt("rateMeShown", rateMeShown ? 1 : 0);
		PlayerPrefs.Save();
	}
}
