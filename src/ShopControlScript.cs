using UnityEngine;

public class ShopControlScript : MonoBehaviour {

	public int moneyAmount;
	public int elmas;
	// Slot i holds i once weapon i has dropped from a case.
	public int[] alindisayi;

	// Money and diamonds cross scenes through PlayerPrefs.
	void Awake () {
		moneyAmount = PlayerPrefs.GetInt("moneyAmount");
		elmas = PlayerPrefs.GetInt("elmas");
	}

	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetInt("moneyAmount", moneyAmount);
		PlayerPrefs.SetInt("elmas", elmas);
	}
}
