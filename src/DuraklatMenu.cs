/*
 * Toggles pause. Durdur shows the menu and sets Time.timeScale to 0, and Devam hides it and
 * restores 1. duraklat picks one of them based on OyunDurdu and swaps the button sprite, showing
 * devambt while paused.
 */
using UnityEngine;
using UnityEngine.UI;


public class DuraklatMenu : MonoBehaviour {
    
    public bool OyunDurdu;

    public GameObject DuraklatMenuUI;
    public GameObject DuraklatButon;
    public Sprite duraklatbt, devambt;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
      
	}

    public void duraklat()
    {
        if (OyunDurdu)
        {
            Devam();
            DuraklatButon.GetComponent<Image>().sprite = duraklatbt;
        }
        else
        {
            Durdur();
            DuraklatButon.GetComponent<Image>().sprite = devambt;
        }
    }

    void Devam()
    {
        DuraklatMenuUI.SetActive(false);
        // Ates.AtesEt checks timeScale, so firing becomes possible again from here.
        Time.timeScale = 1f;
        OyunDurdu = false;        
    }

    void Durdur()
    {
        DuraklatMenuUI.SetActive(true);
        Time.timeScale = 0f;
        OyunDurdu = true;  
    }
}
