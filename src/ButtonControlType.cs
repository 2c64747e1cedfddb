/*
 * On press of the tilt or buttons option, sets BikeControl.isTiltControl to whether tilt was
 * chosen and destroys the parent window after half a second; any other buttonType does nothing.
 */
using UnityEngine;

// Pressing the Tilt or the Buttons in settings
public class ButtonControlType : MonoBehaviour {
	public GameObject parentWindow;
	public string buttonType = "tilt";
	private BikeControl BikeScript;
	
	void Start () {
		BikeScript = GameObject.FindGameObjectWithTag("BIKE").GetComponent<BikeControl>();
	}
	
	void Update () {
		
	}
	
	void OnPress(bool isPressed) {
		if (isPressed) {
			if(buttonType == "tilt" || buttonType == "buttons") {
				BikeScript.isTiltControl = buttonType == "tilt";	
				if (parentWindow) {
					Destroy(parentWindow, 0.5f);
				}
			}
		}
	}
}
