/*
 * Handles the game-over panel. Start finds GameControlScript by the oyunkontrol tag, credits the
 * run's Paraekle to moneyAmount in MainScene and plays the fail sound; Update keeps the diamond
 * count and revive label current. Reklamgoster revives for 5 diamonds when the player can afford
 * it and otherwise calls AdMobReklam.GameOver. DevamEt restores time, spends the diamonds and
 * gives the character three seconds of half-transparent invisibility, which SetBoolBack ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


using System.Xml.Serialization;


public class EndMenu : MonoBehaviour {

    GameControlScript gcs;
    public GameObject revive;
	public GameObject endinfo;
	public GameObject Submit;
    public GameObject revivepanel;
	public GameObject Karakter;
    public Text Revivecounttext;
    public int soundsOn;
	public Text elmasmiktar;

	private Scene mscene;
	public SesKontrol sdk;
	Scorline sl;
	public GameObject GPG;
    public Text diamondtext;

    public bool respawned = true;
	AdMobReklam ad;
	// Use this for initialization
	void Start () {
        gcs = GameObject.FindGameObjectWithTag("oyunkontrol").GetComponent<GameControlScript>();
        ad = GameObject.Find("AdMob").GetComponent<AdMobReklam>();
        soundsOn = PlayerPrefs.GetInt("soundsOn");
        sdk = GameObject.Find("SoundManager").GetComponent<SesKontrol>();
		mscene = SceneManager.GetActiveScene();
		if (mscene.name == "MainScene")
		{
			gcs.moneyAmount += gcs.Paraekle;
		}
		
		if (soundsOn == 1)
		{
			sdk.audios.PlayOneShot(sdk.fail, 1.0F);
		}
		GPG = GameObject.Find ("GPG_Manager");
	}
	
	// Update is called once per frame
	void Update () {
        if (elmasmiktar)
        {
		    elmasmiktar.text = gcs.elmas.ToString();
		}

		// The label mirrors the choice Reklamgoster makes at the same 5-diamond threshold.
		if (gcs.elmas < 5)
		{
			Revivecounttext.text = "WATCH AND EARN";
		}
		else
		{
			Revivecounttext.text = "WITH 5";
		}
	}

    public void Back()
    {
        revivepanel.SetActive(false);
        endinfo.SetActive(true);
    }

    public void Reklamgoster()
    {
        if(gcs.elmas >= 5)
        {
            DevamEt();
        }
        else
        {
	            ad.GameOver();
        }
    }

	public void DevamEt()
	{
		// Expects at least 5 diamonds, which Reklamgoster checks first; finding gcs again ensures
		// it is set even if Start has not run yet.
		gcs = GameObject.FindGameObjectWithTag("oyunkontrol").GetComponent<GameControlScript>();
		Time.timeScale = 1f;
		gcs.elmas -= 5;
		Karakter.SetActive(true);
		gameObject.SetActive(false);
		endinfo.SetActive(false);
		gcs.respawned = true;
		gcs.invisible = true;
		// Three seconds later, SetBoolBack clears invisible and restores full alpha.
		Invoke("SetBoolBack", 3);
		// Alpha 0.5 marks the invisible window, while the colour channels are kept as they were.
		Karakter.GetComponent<Image>().color = new Color(Karakter.GetComponent<Image>().color.r, Karakter.GetComponent<Image>().color.g, Karakter.GetComponent<Image>().color.b, 0.5f);
	}

	void SetBoolBack()
	{
		gcs.invisible = false;
		Karakter.GetComponent<Image>().color = new Color(Karakter.GetComponent<Image>().color.r, Karakter.GetComponent<Image>().color.g, Karakter.GetComponent<Image>().color.b, 1f);
	}
}
