using UnityEngine;

public class MuteAudio : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void ToggleAudioFX () {
	}	

	public void ToggleMusic () {
	}		

}
