// Stand-in for Unity's UI components (UnityEngine.UI): the text, slider, button and image state
// that the scripts set and read. Nothing is drawn and there are no click events: a host or a
// test calls the scripts' button methods itself.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float minValue, maxValue = 1f;
		float current;
		public float value { get => current; set => current = Mathf.Clamp (value, minValue, maxValue); }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
		public Color color = Color.white;
	}
}
