// Stand-in for the engine's UI toolkit (UnityEngine.UI), its pointer events
// (UnityEngine.EventSystems) and the scene namespace CastleHealth imports: the widgets keep their
// values; nothing is laid out or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void Invoke() { foreach (Action l in listeners.ToArray()) l(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Slider : MonoBehaviour
	{
		[SerializeField] float m_Value;
		public float maxValue = 1f;
		/// <summary>
		/// This stub has no minValue and clamps from zero, unlike Unity, which clamps between the
		/// slider's minValue and maxValue.
		/// </summary>
		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, 0f, maxValue); } }
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value;
	}

	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
