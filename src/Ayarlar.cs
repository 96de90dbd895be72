/*
 * Drives the settings screen. Awake loads the music and sound flags and, in the "Ayarlar" scene,
 * sets the toggles, with the music toggle following whether the shared music source is playing
 * rather than the stored flag. The toggle handlers change the fields and start or stop music at
 * once. Nothing is saved until gotoMenu writes both flags, removes the AdMob banner and loads the
 * Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


using System.Xml.Serialization;


public class Ayarlar : MonoBehaviour {

	private SesKontrol sk;
	private AdMobReklam ad;

	public int musicOn;
	public int soundsOn;

	public Toggle müzikayar;
	public Toggle soundsayar;
	private Scene m_Scene;


	// Use this for initialization
	void Awake () {
		m_Scene = SceneManager.GetActiveScene();
		sk = GameObject.Find("SoundManager").GetComponent<SesKontrol>();
		musicOn = PlayerPrefs.GetInt("musicOn");
		soundsOn = PlayerPrefs.GetInt("soundsOn");

		if (m_Scene.name == "Ayarlar")
		{
			if (sk.audios.isPlaying == true)
			{
				müzikayar.isOn = true;
			}
			else if (sk.audios.isPlaying == false)
			{
				müzikayar.isOn = false;
			}

			if (soundsOn == 1)
			{
				soundsayar.isOn = true;
			}
			else if (soundsOn == 0)
			{
				soundsayar.isOn = false;
			}

		}
	}

	// Update is called once per frame
	void Update () {
        m_Scene = SceneManager.GetActiveScene();
		
	}

	public void Reset()
	{
		// Erases every stored key, including the two audio flags and the IsRifleSold value that
		// Ates reads.
		PlayerPrefs.DeleteAll();
	}

	public void music()
	{
		if (müzikayar.isOn == true)
		{
			musicOn = 1;

			if (sk.audios.isPlaying==false)
			{
				sk.audios.Play();
			}
		}

		else if (müzikayar.isOn == false)
		{
			musicOn = 0;

			if (sk.audios.isPlaying == true)
			{
				sk.audios.Stop();
			}
		}
	}
	public void sounds()
	{
		if (soundsayar.isOn == true)
		{
			soundsOn = 1;
		}

		else if (soundsayar.isOn == false)
		{
			soundsOn = 0;
		}
	}

	public void gotoMenu()
	{
		PlayerPrefs.SetInt("soundsOn", soundsOn);
		PlayerPrefs.SetInt("musicOn", musicOn);
		ad = GameObject.Find("AdMob").GetComponent<AdMobReklam>();
		ad.bannerView.Destroy();
		SceneManager.LoadScene("Menu");
	}
}
