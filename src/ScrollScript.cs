using UnityEngine;

public class ScrollScript : MonoBehaviour {

	public bool baslat;
	public CaseScript cs;

	// Update is called once per frame
	void Update () {
		// Moves the reel by the case's scrollSpeed per second; the case eases it to a stop.
		if (baslat)
		{
			transform.position = new Vector2(transform.position.x + cs.scrollSpeed * Time.deltaTime, transform.position.y);
		}
	}
}
