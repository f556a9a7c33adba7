// Stand-in for the Unity engine's UI components (UnityEngine.UI): Text, Image and Slider record what they would show.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
