/*
 * Drains GameManager's current time by each frame's delta and labels the elapsed time over the
 * total read at Start.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	UILabel myLabel;
	float totalTime;
	void Start () {	
		this.myLabel = GetComponent<UILabel>();
		totalTime = GameManager.Instance.GetCurrentTime();
	}
	
	void Update () {
		GameManager.Instance.SetCurrentTime(GameManager.Instance.GetCurrentTime() - Time.deltaTime);
		// E.g. total 60 and current 49.6 give 60 - 49.6 - 1 = 9.4, shown rounded as "9".
		string stringTime = (totalTime - GameManager.Instance.GetCurrentTime()-1f).ToString("0");		
		this.myLabel.text = "Time:" + stringTime + "/" + totalTime;
	}
}
