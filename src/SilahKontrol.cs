using UnityEngine;

public class SilahKontrol : MonoBehaviour {

	// While set, Ates keeps the ammunition and shows the infinity mark.
	public bool jokeraktif;
}
