using UnityEngine;

public class ButtonNextLevel : MonoBehaviour {	

	void OnClick() {
		
		// At index 3 or above this returns to the menu; LoadLevel receives the current index
		// unchanged.
		if (Singleton<GameManager>.Instance.currentLevelIndex < 3)
		{
			Singleton<GameManager>.Instance.LoadLevel(Singleton<GameManager>.Instance.currentLevelIndex);
		}
		else
		{
			Singleton<GameManager>.Instance.BackToMenu();
		}
	}
}
