/*
 * Sizes the BoxCollider2D on the same object to the area its Image actually draws; an object
 * without a collider is left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoCollider : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		SetBoxCollider();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetBoxCollider()
	{
		RectTransform rect = this.gameObject.GetComponent<RectTransform>();
		BoxCollider2D col = rect.gameObject.GetComponent<BoxCollider2D>();

		if(col != null)
		{
			Image image = rect.gameObject.GetComponent<Image>();

			if (image.preserveAspect)
			{
				int spriteWidthInPx = (int)image.sprite.rect.width;
				int spriteHeightInPx = (int)image.sprite.rect.height;
				float widthReference = image.rectTransform.rect.width;
				float heightReference = image.rectTransform.rect.height;

				// Fit scale for a preserved-aspect sprite: a 200x100 sprite in a 100x100 rect
				// gives min(0.5, 1) = 0.5, so the collider becomes 100x50.
				float ratio = Mathf.Min(widthReference / spriteWidthInPx, heightReference / spriteHeightInPx);

				float newWidthInPx = image.sprite.rect.width * ratio;
				float newHeightInPx = image.sprite.rect.height * ratio;

				col.size = new Vector2(newWidthInPx, newHeightInPx);
			}
			else
			{
				// Without preserveAspect the sprite fills the whole rect, so the rect size is used
				// directly.
				col.size = image.rectTransform.rect.size;
			}
		}
	}
}
