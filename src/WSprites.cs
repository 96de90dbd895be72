using UnityEngine;

// The weapon sprites of one case, by rarity.
[System.Serializable]
public class WSprites {

	public Sprite[] blueW, redW, purpleW, knife;
}
