// Stand-in for the parts of Unity's UI, event system and scene management that the scripts call.
// Unity can't run here and is not rebuilt: the start presses the buttons and moves the slider.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public float value;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public class PointerEventData { }
}

// Parking imports it; nothing in it is called.
namespace UnityEngine.SceneManagement { }
