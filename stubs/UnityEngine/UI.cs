// Stand-in for Unity's uGUI (UnityEngine.UI) and its event system: the state the scripts set and read.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		internal float alpha = 1;

		// No frames are drawn, so the fade lands on its end value at once.
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale)
		{
			this.alpha = alpha;
		}
	}

	public class Text : MonoBehaviour
	{
		public string text { get; set; }
	}

	public class Slider : MonoBehaviour
	{
		public float maxValue { get; set; }
		public float value { get; set; }
	}

	public class Toggle : MonoBehaviour
	{
		bool on;
		// What the scene wires to the toggle; it runs when isOn changes, as Unity's event does.
		public System.Action<bool> onValueChanged;

		public bool isOn {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				if (onValueChanged != null)
					onValueChanged (value);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		// No scene here has an event system, so nothing is ever selected.
		public static EventSystem current { get; private set; }

		public GameObject currentSelectedGameObject { get; private set; }
	}
}
