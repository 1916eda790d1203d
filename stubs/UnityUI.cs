// Stand-in for the Unity engine's UI and event system.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Image : Component {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Toggle : Component {
		public bool isOn;
	}
}

namespace UnityEngine.EventSystems {
	/// <summary>
	/// Built here without arguments, while Unity's PointerEventData takes an EventSystem in its
	/// constructor.
	/// </summary>
	public class PointerEventData {
		public Vector2 position;
	}

	public interface IPointerDownHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag(PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp(PointerEventData eventData);
	}
}
