using UnityEngine;

public class SesKontrol : MonoBehaviour {

	public AudioSource audios;
	public AudioClip NoBullet, shoot, fail;

	// The music plays when the settings saved it on.
	void Awake () {
		if (PlayerPrefs.GetInt("musicOn") == 1)
		{
			audios.Play();
		}
	}
}
