/*
 * Moves on after a level, loading by the current index while it is below 3 and returning to the
 * menu from 3 upward.
 */
using UnityEngine;

public class ButtonNextLevel : MonoBehaviour {	

	void OnClick() {
		
		if (GameManager.Instance.currentLevelIndex < 3)
		{
			GameManager.Instance.LoadLevel(GameManager.Instance.currentLevelIndex);
		}
		else
		{
			GameManager.Instance.BackToMenu();
		}
	}
}
