// Stand-in for the Unity engine: text metrics, events, and the UI (Text, Button, LayoutUtility) and
// event-system types that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HorizontalWrapMode { Wrap, Overflow }

	public struct TextGenerationSettings
	{
		public Vector2 generationExtents;
		public int fontSize;
		public HorizontalWrapMode horizontalOverflow;
	}

	// Each character is 0.5 x fontSize wide and a line fontSize high; words wrap at the extents' width.
	public class TextGenerator
	{
		public float GetPreferredWidth(string str, TextGenerationSettings settings)
		{
			float width = 0;
			foreach (var line in str.Split('\n')) width = Math.Max(width, line.Length * 0.5f * settings.fontSize);
			return width;
		}

		public float GetPreferredHeight(string str, TextGenerationSettings settings)
		{
			if (string.IsNullOrEmpty(str)) return 0;
			float wrapWidth = settings.horizontalOverflow == HorizontalWrapMode.Wrap && settings.generationExtents.x > 0
				? settings.generationExtents.x : float.PositiveInfinity;
			float charWidth = 0.5f * settings.fontSize;
			int lines = 0;
			foreach (var paragraph in str.Split('\n'))
			{
				lines++;
				int length = 0;
				foreach (var word in paragraph.Split(' '))
				{
					int next = length == 0 ? word.Length : length + 1 + word.Length;
					if (length > 0 && next * charWidth > wrapWidth) { lines++; next = word.Length; }
					length = next;
				}
			}
			return lines * settings.fontSize;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> m_Listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => m_Listeners.Add(call);
		public void Invoke()
		{
			foreach (var call in m_Listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public RectTransform rectTransform => transform as RectTransform;
	}

	public class Text : Graphic
	{
		[SerializeField] private string m_Text = "";
		[SerializeField] private int m_FontSize = 14;
		[SerializeField] private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
		public string text { get => m_Text; set => m_Text = value; }
		public int fontSize { set => m_FontSize = value; }

		public TextGenerationSettings GetGenerationSettings(Vector2 extents)
			=> new TextGenerationSettings { generationExtents = extents, fontSize = m_FontSize, horizontalOverflow = m_HorizontalOverflow };
		public float preferredWidth => new TextGenerator().GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero));
		public float preferredHeight => new TextGenerator().GetPreferredHeight(m_Text, GetGenerationSettings(new Vector2(rectTransform.rect.width, 0)));
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }
		// Listeners added at run time belong to this button only and are not copied by Instantiate.
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public static class LayoutUtility
	{
		/// <summary>
		/// Only a Text on the object counts here, and any other object gives 0. Unity asks every
		/// layout element on the object, such as a LayoutElement or a layout group.
		/// </summary>
		public static float GetPreferredWidth(RectTransform rect) => rect.GetComponent<Text>() is Text t ? t.preferredWidth : 0;
		public static float GetPreferredHeight(RectTransform rect) => rect.GetComponent<Text>() is Text t ? t.preferredHeight : 0;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// The body is empty, so this stub raises no pointer events. Unity's event system sends pointer
	/// down, up and exit calls to the handler interfaces below.
	/// </summary>
	public class EventSystem : MonoBehaviour { }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
}
