/*
 * Sound toggle whose state lives in PlayerInfo.soundOn. Start shows the matching sprite and mutes
 * the bike and siren sources when sound is off; each click flips the flag, sets both global
 * volumes to 0 or 1, mutes or unmutes the two sources and saves the values.
 */
using UnityEngine;

// Toggle on/off sound
public class ButtonSound : MonoBehaviour {
	public UISprite spriteOn;
	public UISprite spriteOff;
	public AudioSource bikeAS;
	public AudioSource sirenAS;
	
	void Start () {
		// Whatever the inspector put in these public fields is replaced by the AudioSource on the
		// BIKE-tagged and MainCamera-tagged objects.
		bikeAS = GameObject.FindGameObjectWithTag("BIKE").GetComponent<AudioSource>();
		sirenAS = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
		
		if(PlayerInfo.soundOn) {
			spriteOn.gameObject.SetActiveRecursively(true);
			spriteOff.gameObject.SetActiveRecursively(false);			
		} else {
			spriteOn.gameObject.SetActiveRecursively(false);
			spriteOff.gameObject.SetActiveRecursively(true);
			bikeAS.mute = true;
			sirenAS.mute = true;
		}
		
	}
	
	void OnClick() {
		if(PlayerInfo.soundOn) {
			GameManager.Instance.soundVolume = 0f;
			NGUITools.soundVolume = 0f;
			PlayerInfo.soundOn = false;
			spriteOn.gameObject.SetActiveRecursively(false);
			spriteOff.gameObject.SetActiveRecursively(true);
			
			bikeAS.mute = true;
			sirenAS.mute = true;
			
		} else {
			GameManager.Instance.soundVolume = 1f;
			NGUITools.soundVolume = 1f;
			PlayerInfo.soundOn = true;
			spriteOn.gameObject.SetActiveRecursively(true);
			spriteOff.gameObject.SetActiveRecursively(false);
			
			bikeAS.mute = false;
			sirenAS.mute = false;
		}
		
		PlayerInfo.SaveValues();
	}
}
