/*
 * Mutes or unmutes the music AudioSource on this object, and mutes or unmutes every sound source
 * held by AudioManager as one group.
 */
using UnityEngine;

public class MuteAudio : MonoBehaviour {

	AudioSource music;
	bool fxMuted;

	// Use this for initialization
	void Start () {
		music = GetComponent<AudioSource> ();
	}

	public void ToggleAudioFX () {
		// fxMuted holds the group state, so every source gets the same value instead of each one
		// being flipped on its own.
		fxMuted = !fxMuted;
		foreach (Sound s in AudioManager.instance.sounds) {
			s.source.mute = fxMuted;
		}
	}	

	public void ToggleMusic () {
		music.mute = !music.mute;
	}		

}
