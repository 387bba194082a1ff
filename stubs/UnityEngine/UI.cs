// A stand-in for the Unity engine's UI: a text and an image, as the scripts use them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public Color color = new Color(1, 1, 1, 1);
	}
}
