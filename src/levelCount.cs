/*
 * Labels how far the current level has counted down from its value at Start.
 */
using UnityEngine;

public class levelCount : MonoBehaviour {
	UILabel myLabel;
	int totalLevels;
	void Start () {	
		this.myLabel = GetComponent<UILabel>();
		totalLevels = GameManager.Instance.GetCurrentLevel();
	}
	
	void Update () {
		// E.g. start 5 and current 3 give 5 - 3 + 1 = 3, shown as "Levels:3/5"; a current of 0
		// gives 6, which is capped to 5.
		int total = totalLevels - GameManager.Instance.GetCurrentLevel() + 1;
		string stringCount = (total < totalLevels) ? total.ToString("0") : totalLevels.ToString("0");		
		this.myLabel.text = "Levels:" + stringCount + "/" + totalLevels;
	}
}
