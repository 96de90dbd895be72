using UnityEngine;
public class Animasyonhizi : MonoBehaviour
{
    Animator anim;

    public float animasyonhiz;
	// Use this for initialization
	void Start () {
        anim = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        // Reapplied every frame, so a change to animasyonhiz takes effect at once.
        anim.speed = animasyonhiz;
	}
}
