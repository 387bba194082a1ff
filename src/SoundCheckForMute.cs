/*
 * Every frame, after Update, sets this object's AudioSource volume to MaxVolume only while SOUND
 * is 1 and IS_PAUSED is 0, and to zero otherwise.
 */
using UnityEngine;

public class SoundCheckForMute : MonoBehaviour {

	public AudioSource SoundSource;
	public float MaxVolume = 1;

	void Start () {
		SoundSource = gameObject.GetComponent<AudioSource> ();
		CheckAndPlay ();
	}
	
	void LateUpdate () {

		CheckAndPlay ();

	}


	void CheckAndPlay()
	{
		if (PlayerPrefs.GetInt ("SOUND",0)==1 && PlayerPrefs.GetInt ("IS_PAUSED",0)==0) {
			SoundSource.volume = MaxVolume;
		} else {
			SoundSource.volume = 0;
		}
	}

}
