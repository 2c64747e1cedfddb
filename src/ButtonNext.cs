/*
 * Closes the current window on click: a window whose name contains WindowPreClose resumes play,
 * and any other is replaced by a new copy of nextWindow.
 */
using UnityEngine;

public class ButtonNext : MonoBehaviour {
	public GameObject parentWindow;
	public GameObject nextWindow;
	
	void OnClick() {
		if (parentWindow.name.Contains("WindowPreClose")) {
			GoogleAnalytics.instance.LogEvent("Backpage button click", "No (Resume)");
			Destroy(parentWindow);
			
			GameManager.Instance.setPreClose(false);
			
			AdMobAndroid.hideBanner(false);
			
			if (GameObject.Find("rotatingTractor")) {
				GameObject.Find("body").renderer.enabled = true;
				GameObject.Find("Whl RL").renderer.enabled = true;
				GameObject.Find("Whl RR").renderer.enabled = true;
				GameObject.Find("Whl FL").renderer.enabled = true;
				GameObject.Find("Whl FR").renderer.enabled = true;
			}
			
			// Putting the time scale back to 1 resumes gameplay that runs on scaled time.
			Time.timeScale = 1f;
			
		} else {
			Instantiate(nextWindow);
			Destroy(parentWindow);
		}
	}
}
