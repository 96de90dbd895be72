using UnityEngine;

public class GameControlScript : MonoBehaviour {

	public int moneyAmount;
	public int Paraekle;
	public int elmas;
	public bool respawned;
	public bool invisible;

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
