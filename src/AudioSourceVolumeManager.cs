using UnityEngine;

public class AudioSourceVolumeManager : MonoBehaviour {

	public AudioSource SoundSource;

	public float MaxVolume = 1.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		CheckAndPlay();

	}

	/// <summary>
	/// Checked every frame so a SOUND change applies at once; an unset key means muted.
	/// </summary>
	void CheckAndPlay()
	{
		if(PlayerPrefs.GetInt("SOUND", 0)==1)
			SoundSource.volume = MaxVolume;
		else
			SoundSource.volume = 0.0f;
	}
}
