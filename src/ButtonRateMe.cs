/*
 * Rate button with an optional two-step confirm: while requireConfirm is true, a click only clears
 * it and swaps the shown text from the first sprite to the second. The next click logs an
 * analytics event, opens the store page and destroys the parent window if one is set.
 */
using UnityEngine;

public class ButtonRateMe : MonoBehaviour {	
	public GameObject parentWindow;
	public UISprite spriteTextOne;
	public UISprite spriteTextTwo;
	public bool requireConfirm = true;
	
	void Start() {
		if(spriteTextOne != null && spriteTextTwo != null) {
			spriteTextOne.gameObject.SetActiveRecursively(true);
			spriteTextTwo.gameObject.SetActiveRecursively(false);
		}
	}
	
	void OnClick() {
		if(requireConfirm == false){
			// The logged label depends on whether both text sprites are assigned.
			if(spriteTextOne != null && spriteTextTwo != null) {
				GoogleAnalytics.instance.LogEvent("Rate Screen", "Yes");
				
			} else {
				GoogleAnalytics.instance.LogEvent("Backpage button click", "Rate (Open store)");
			}
			string app_url = "market://details?id=com.valratro.policebikedriving3d";    	    
			Application.OpenURL(app_url);	
			
			if(parentWindow != null) {
				Destroy(parentWindow);
			}			
		} else {
			requireConfirm = false;
			
			if(spriteTextOne != null && spriteTextTwo != null) {
				spriteTextOne.gameObject.SetActiveRecursively(false);
				spriteTextTwo.gameObject.SetActiveRecursively(true);
			}
		}
	}
}
