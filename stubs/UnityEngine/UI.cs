// Stand-in for Unity's UI components: what a player reads on them, nothing drawn. The three
// namespaces below are ones that MainMenu.cs names and doesn't use.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Slider : Behaviour
	{
		float _value, _maxValue = 1;

		// Held between 0 and maxValue, as Unity's slider does.
		public float value { get { return _value; } set { _value = System.Math.Clamp (value, 0, _maxValue); } }
		public float maxValue { get { return _maxValue; } set { _maxValue = value; this.value = _value; } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.Advertisements { }
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.SocialPlatforms.GameCenter { }
