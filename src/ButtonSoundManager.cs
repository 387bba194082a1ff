/*
 * Plays the assigned click clip once through this object's AudioSource, but only when the SOUND
 * preference is 1.
 */
using UnityEngine;

public class ButtonSoundManager : MonoBehaviour {

	public AudioClip ButtonClickSound;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void update () {
	
	}

	public void PlayClickSound()
	{
		if(PlayerPrefs.GetInt("SOUND", 0) == 1)
			GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
	}
}
