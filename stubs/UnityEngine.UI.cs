// Stand-in for Unity's UI (UnityEngine.UI), not Unity itself: only what src/ and example/ call.
using System.Linq;

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool preserveAspect;
		public RectTransform rectTransform => transform as RectTransform;
	}

	public class Text : Component
	{
		public string text = "";
	}

	public class Toggle : Component
	{
		public bool isOn;
	}

	/// <summary>Places the active children side by side, left to right from its own position.</summary>
	public class HorizontalLayoutGroup : Component
	{
		internal void Arrange()
		{
			float x = 0;
			foreach (RectTransform child in transform.children.Where(c => c.gameObject.activeSelf))
			{
				child.localPosition = new Vector3(x + child.rect.width / 2, 0, 0);
				x += child.rect.width;
			}
		}
	}
}
