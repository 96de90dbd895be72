/*
 * Fires projectiles from tagged spawn points, with the number per shot set by a weapon tier read
 * from the stored IsRifleSold value and drawn from a 100-round ammo pool. Start caches the sound
 * manager and the SilahKontrol on "Silah". While "Silah" exists, Update re-reads the three spawn
 * transforms by tag each frame and swaps the ammo counter for the infinite indicator whenever
 * wk.jokeraktif is set. AtesEt spends one round per projectile, except in joker mode, where shots
 * cost nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


using System.Xml.Serialization;

public class Ates : MonoBehaviour
{
	/// <summary>
	/// Expects three slots, which Update fills at index 0 to 2 from the atesnoktasi1 to
	/// atesnoktasi3 tags.
	/// </summary>
	public Transform[] AtesNoktasi;
	public Transform top;

	public int musicOn;
	public int soundsOn;

	private Scene m_Scene;

	/// <summary>
	/// Weapon tier: below 5 fires one projectile, 5 to 9 fires two, and 10 and above fires three.
	/// </summary>
	public int topsprite;
	public int mermi;
	public GameObject sonsuz;

	public Text mermitext;
	public SesKontrol sk;
	public SilahKontrol wk;
	public GameObject MermiChild;
	Ayarlar ar;

	// Use this for initialization
	void Start()
	{
		m_Scene = SceneManager.GetActiveScene();
		topsprite = PlayerPrefs.GetInt("IsRifleSold");
		musicOn = PlayerPrefs.GetInt("musicOn");
		soundsOn = PlayerPrefs.GetInt("soundsOn");
		sk = GameObject.Find("SoundManager").GetComponent<SesKontrol>();
		mermi = 100;
		wk = GameObject.Find("Silah").GetComponent<SilahKontrol>();


	}

	// Update is called once per frame
	void Update()
	{
		if (GameObject.Find("Silah") != null)
		{
			AtesNoktasi[0] = GameObject.FindGameObjectWithTag("atesnoktasi1").transform;
			AtesNoktasi[1] = GameObject.FindGameObjectWithTag("atesnoktasi2").transform;
			AtesNoktasi[2] = GameObject.FindGameObjectWithTag("atesnoktasi3").transform;

			if (wk.jokeraktif == true)
			{
				mermitext.gameObject.SetActive(false);
				sonsuz.SetActive(true);
			}
			else
			{
				mermitext.gameObject.SetActive(true);
				sonsuz.SetActive(false);
			}
		}

		m_Scene = SceneManager.GetActiveScene();
		if (m_Scene.name == "MainScene")
		{
			mermitext.text = mermi.ToString();
		}
	}

	public void AtesEt()
	{
		// While the game is paused (timeScale 0), a shot does nothing at all.
		if (Time.timeScale > 0)
		{

			if (topsprite < 5 && mermi > 0)
			{
				Instantiate(top, AtesNoktasi[2].position, AtesNoktasi[2].rotation, MermiChild.transform);
				if (wk.jokeraktif == false)
				{
					mermi--;
				}
				if (soundsOn == 1)
				{
					sk.audios.PlayOneShot(sk.shoot, 1.0F);
				}
			}
			// The tier ranges don't overlap, so only one block runs per call. For example, tier 7
			// with mermi 1 falls through to the single shot from point 2 and leaves mermi at 0.
			if (topsprite > 4 && topsprite < 10)
			{
				if (mermi > 1)
				{
					if (soundsOn == 1)
					{
						sk.audios.PlayOneShot(sk.shoot, 1.0F);
						sk.audios.PlayOneShot(sk.shoot, 1.0F);
					}
					for (int i = 0; i < 2; i++)
					{
						Instantiate(top, AtesNoktasi[i].position, AtesNoktasi[i].rotation, MermiChild.transform);
						if (wk.jokeraktif == false)
						{
							mermi--;
						}
					}
				}
				else if (mermi == 1)
				{

					Instantiate(top, AtesNoktasi[2].position, AtesNoktasi[2].rotation, MermiChild.transform);
					if (wk.jokeraktif == false)
					{
						mermi--;
					}

				}
			}

			// When ammo is short, this tier fires fewer projectiles: mermi 2 fires from points 0
			// and 1, and mermi 1 fires from point 0 only.
			if (topsprite > 9)
			{
				if (mermi > 2)
				{
					if (soundsOn == 1)
					{
						sk.audios.PlayOneShot(sk.shoot, 1.0F);
						sk.audios.PlayOneShot(sk.shoot, 1.0F);
					}
					for (int i = 0; i < 3; i++)
					{
						Instantiate(top, AtesNoktasi[i].position, AtesNoktasi[i].rotation, MermiChild.transform);
						if (wk.jokeraktif == false)
						{
							mermi--;
						}
					}
				}
				else if (mermi == 2)
				{
					for (int i = 0; i < 2; i++)
					{
						Instantiate(top, AtesNoktasi[i].position, AtesNoktasi[i].rotation, MermiChild.transform);
						if (wk.jokeraktif == false)
						{
							mermi--;
						}
					}
				}
				else if (mermi == 1)
				{
					Instantiate(top, AtesNoktasi[0].position, AtesNoktasi[0].rotation, MermiChild.transform);
					if (wk.jokeraktif == false)
					{
						mermi--;
					}

				}
			}

		}
	}
}
