/*
 * While this window exists the bike is flagged isControlWindowEnabled and every listed button is
 * hidden. On destroy the flag clears and the buttons reappear, except those marked true in the
 * parallel buttonTypeIsTilt array while tilt control is on.
 */
using UnityEngine;

public class WindowControl : MonoBehaviour {
	public GameObject[] buttons;
	public bool[] buttonTypeIsTilt;
	private BikeControl BikeScript;
	
	void Awake() {
		BikeScript = GameObject.FindGameObjectWithTag("BIKE").GetComponent<BikeControl>();
		BikeScript.isControlWindowEnabled = true;

		for(int i = 0; i < buttons.Length; i++) {
			buttons[i].SetActive(false);		
		}
	}

	void Start () {	
		
	}
	
	void Update () {
	
	}
	
	void OnDestroy() {
		BikeScript.isControlWindowEnabled = false;

		for(int i = 0; i < buttons.Length; i++) {
			if(BikeScript.isTiltControl == false || buttonTypeIsTilt[i]== false) {
				buttons[i].SetActive(true);	
			}
		}
	}
}
