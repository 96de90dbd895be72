/*
 * Runs a case-opening roulette. caseOpen charges the price shown in casepricetext, fills the strip
 * under sp with 40 random weapon tiles and starts ScrollScript through ss.baslat. Update slows
 * scrollSpeed to zero and raycasts from centerline to find the tile beneath it. It marks that
 * weapon as owned in scs.alindisayi and shows it in dropPan, and a knife tile pays 100 diamonds
 * instead. kullan equips the last weapon won, and cik closes the panel and resets the spin.
 */
using UnityEngine;

using UnityEngine.UI;

public class CaseScript : MonoBehaviour {

	public bool openCase = false;
	public GameObject[] prefabs;
	public GameObject sp;
	public int usei;
	public ScrollScript ss;

	public WSprites[] ws;
	public Image[] prefabsImages;
	public float scrollSpeed = -20;
	public float velocity = 500;

	public Image finalDrop;
	public GameObject dropPan;

	public GameObject shoppanels, cancelCase;


	private int currentCase = 0;

	public Sprite[] sprites;

	public AudioClip[] ac;

	private bool wasPlayed = false;
	private bool wasPlayedDrop = false;

	private string nameUnderLine;

	public Text casepricetext;

	private int caseprice;
	private bool odulalindi = false;
	
	// Update is called once per frame
	void Update () {
		if (openCase == true)
		{
			// Decelerates by velocity units per second; with the defaults of -20 and 500 it
			// reaches 0 in 0.04 s.
			scrollSpeed = Mathf.MoveTowards(scrollSpeed, 0f, velocity * Time.deltaTime);

			RaycastHit2D hit = Physics2D.Raycast(centerline.transform.position, Vector2.up * 50f);
			if (hit.collider != null)
			{
				if (scrollSpeed == 0)
				{

          // Matches the landed sprite against the case's blue, red and purple lists. Index i of
          // sprites is the weapon id stored in alindisayi and usei. Expects at least 5 blue, 4 red
          // and 5 purple entries.
          for (int i = 0; i < scs.alindisayi.Length; i++)
					{
						for (int j = 0; j < 5; j++)
						{
							if (hit.collider.gameObject.GetComponent<Image>().sprite == ws[currentCase].blueW[j])
							{
								if (ws[currentCase].blueW[j] == sprites[i])
								{
									scs.alindisayi[i] = i;
                  usei = i;
								}
							}

						}

						for (int j = 0; j < 4; j++)
						{
							if (hit.collider.gameObject.GetComponent<Image>().sprite == ws[currentCase].redW[j])
							{
								if (ws[currentCase].redW[j] == sprites[i])
								{
									scs.alindisayi[i] = i;
                  usei = i;
								}
							}

						}

						for (int j = 0; j < 5; j++)
						{
							if (hit.collider.gameObject.GetComponent<Image>().sprite == ws[currentCase].purpleW[j])
							{
								if (ws[currentCase].purpleW[j] == sprites[i])
								{
									scs.alindisayi[i] = i;
                  usei = i;
								}
							}

						}


						if (hit.collider.gameObject.GetComponent<Image>().sprite == ws[currentCase].knife[0])
						{
							if (odulalindi == false)
							{

                // GameObject.Find only sees active objects, so once dropPan is shown below, later
                // frames skip this reward, which limits the 100 diamonds to one payout per spin.
                if(!GameObject.Find("dropPan"))
                {
  								scs.elmas += 100;
  								odulalindi = true;
                }

							}
						}
					}

					if (!GameObject.Find("dropPan"))
					{
						dropPan.SetActive(true);
						odulalindi = false;
					}
					finalDrop.sprite = hit.collider.gameObject.GetComponent<Image>().sprite;
					finalDrop.color = hit.collider.gameObject.GetComponent<Image>().color;

          if (!wasPlayedDrop)
          {
              if(hit.collider.gameObject.tag != "Red" && hit.collider.gameObject.tag != "Yellow") // Red olmadığı zaman
              {
                wasPlayedDrop = true;
              }

              if (!wasPlayedDrop)
              {
                  if(hit.collider.tag == "Red" || hit.collider.tag == "Yellow") // Red ise
                  {
                    wasPlayedDrop = true;
                  }
              }
          }
        }
        else
				{
					// While the strip scrolls, this remembers the name of the tile under the line.
					// The index suffix added in simulateCases makes each name unique, so a change
					// is detected as soon as a new tile arrives.
					if (wasPlayed == false)
					{
						nameUnderLine = hit.collider.gameObject.name;
						wasPlayed = true;
					}
				}

				if (nameUnderLine != hit.collider.gameObject.name)
				{
					wasPlayed = false;
				}

			}

			else
			{
				// If the strip stopped with nothing under the line, this gives it a small push so
				// it settles on a tile.
				if (scrollSpeed == 0)
				{
					scrollSpeed = Mathf.MoveTowards(scrollSpeed, -10f, velocity * Time.deltaTime);
				}
			}
		}
	}

	public void caseBttn()
	{
		gameObject.SetActive(true);
		shoppanels.SetActive(false);
	}

	public void caseOpen()
	{
		if (openCase == false && scrollSpeed<1)
		{
			int.TryParse(casepricetext.text, out caseprice);
			// Money must exceed the price, so an equal balance is refused; a price that can't be
			// parsed reads as 0.
			if (scs.moneyAmount > caseprice)
			{
				cancelCase.SetActive(false);
				scs.moneyAmount -= caseprice;
				openCase = true;
				currentCase = 0;
				simulateCases();
				ss.baslat = true;
			}
		}
	}

	public void caseClose()
	{
		shoppanels.SetActive(true);
		gameObject.SetActive(false);
	}
	public void kullan()
	{
		// Equips the won weapon by its id; Ates reads this key as its weapon tier.
		PlayerPrefs.SetInt("IsRifleSold", usei);
	}
	public void cik()
	{
		dropPan.SetActive(false);
        gameObject.SetActive(false);
        shoppanels.SetActive(true);

		openCase = false;
		ss.baslat = false;
	}

	public GameObject centerline;
	public ShopControlScript scs;

	void simulateCases()
	{
		for (int i = 0; i < 40; i++)
		{
			// Range(0, 1000) yields 0 to 999: 701 values (70.1%) give blue, 150 (15%) purple, 100
			// (10%) knife and 49 (4.9%) red. Index 3 is the knife and index 2 is red.
			int random = Random.Range(0, 1000);
			int index = 0;

			if (random <= 700)
			{
				index = 0;
				prefabsImages[index].sprite = ws[currentCase].blueW[Random.Range(0, ws[currentCase].blueW.Length)];
			}
			else if (random > 700 && random <= 850)
			{
				index = 1;
				prefabsImages[index].sprite = ws[currentCase].purpleW[Random.Range(0, ws[currentCase].purpleW.Length)];
			}
			else if (random > 850 && random <= 950)
			{
				index = 3;
				prefabsImages[index].sprite = ws[currentCase].knife[0];
			}
			else
			{
				index = 2;
				prefabsImages[index].sprite = ws[currentCase].redW[Random.Range(0, ws[currentCase].redW.Length)];
			}

			GameObject temp = Instantiate(prefabs[index], new Vector2(0, 0), Quaternion.identity);
			temp.transform.SetParent(sp.transform);
			temp.transform.localScale = new Vector2(1, 1);
			temp.name = temp.name + i.ToString();
		}
	}
}
