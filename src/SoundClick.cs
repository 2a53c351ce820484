using UnityEngine;

/// <summary>
/// The click sound, played through the AudioSource on the same GameObject ("UI Camera").
/// </summary>
public class SoundClick : MonoBehaviour {
	public void play_click(){
		GetComponent<AudioSource>().Play();
	}
}
