using UnityEngine;

public class SoundManager : Singleton<SoundManager> {

	/// <summary>
	/// Plays the named clip from an AudioSource on obj; silent while the game's sound is off.
	/// </summary>
	public void PlaySound(string name, GameObject obj) {
		if (GameManager.Instance.soundVolume == 0f) {
			return;
		}
		AudioSource source = obj.GetComponent<AudioSource>();
		if (source == null) {
			source = obj.AddComponent<AudioSource>();
		}
		source.clip = Resources.Load(name) as AudioClip;
		source.Play();
	}

	public void StopLoopedSound() {
		foreach (AudioSource source in FindObjectsOfType(typeof(AudioSource))) {
			if (source.loop && source.isPlaying) {
				source.Stop();
			}
		}
	}
}
