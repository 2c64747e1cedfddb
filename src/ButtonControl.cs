/*
 * Maps presses of an on-screen button to bike input by the inspector string buttonType, writing
 * into the BikeControl on the object tagged BIKE. Held directions set an axis to +1 or -1, boost
 * is a held flag, and camera only raises a static flag on press.
 */
using UnityEngine;

public class ButtonControl : MonoBehaviour {
	public string buttonType;
	private BikeControl BikeScript;

	void Start() {
		BikeScript = GameObject.FindGameObjectWithTag("BIKE").GetComponent<BikeControl>();
	}

	void Update () {
	
	}

	void OnPress(bool isPressed) {
		if (isPressed) {
			if(buttonType == "up") {
				BikeScript.accelButtons = 1f;
			}								
			if(buttonType == "down") {
				BikeScript.accelButtons = -1f;
			}											
			if(buttonType == "right") {
				BikeScript.steerButtons = 1f;
			}									
			if(buttonType == "left") {
				BikeScript.steerButtons = -1f;
			}			
			if(buttonType == "boost") {
				BikeScript.isBoost = true;
			}
			if(buttonType == "camera") {
				BikeCamera.changeCamera = true;
			}
		} else {
			if(buttonType == "up" || buttonType == "down") {
				BikeScript.accelButtons = 0f;
			}								
			if(buttonType == "right" || buttonType == "left") {
				BikeScript.steerButtons = 0f;
			}
			if(buttonType == "boost") {
				BikeScript.isBoost = false;
			}
		}
	}
}
