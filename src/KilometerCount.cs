/*
 * Shows the bike's speed on the attached label each frame; the int cast drops the fraction, so
 * 57.9 shows as "57 km/h".
 */
using UnityEngine;

public class KilometerCount : MonoBehaviour {
	UILabel myLabel;
	BikeControl BikeScript;
	
	void Start () {	
		this.myLabel = GetComponent<UILabel>();
		this.BikeScript = GameObject.FindGameObjectWithTag("BIKE").GetComponent<BikeControl>();
	}
	
	void Update () {
		this.myLabel.text = ((int) this.BikeScript.speed).ToString() + " km/h";
	}
}
