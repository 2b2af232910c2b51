// Stand-in for Unity's UI, event system and event libraries (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events): the values a screen shows and the events a press raises; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public abstract class UnityEventBase { }
	public class UnityEvent : UnityEventBase
	{
		public List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveListener(UnityAction call) { calls.Remove(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}
	public class UnityEvent<T0> : UnityEventBase
	{
		public List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public class PointerEventData { }
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color _color = Color.white;
		public virtual Color color { get { return _color; } set { _color = value; } }
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic
	{
		public Sprite sprite;
		public void SetNativeSize() { if (sprite) rectTransform.sizeDelta = new Vector2(sprite.width, sprite.height); }
	}
	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}
	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		/// <summary>
		/// This stub ignores eventData, so any pointer button clicks; Unity's Button reacts only to
		/// the left button.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData) { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
	}
	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		public bool _isOn = true;
		public bool isOn { get { return _isOn; } set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); } }
		public void OnPointerClick(PointerEventData eventData) { if (interactable && isActiveAndEnabled) isOn = !isOn; }
	}
	public class Slider : Selectable
	{
		public float minValue = 0, maxValue = 1, _value;
		/// <summary>
		/// Setting value only clamps here; Unity's Slider also rounds when wholeNumbers is set and
		/// invokes onValueChanged on a change.
		/// </summary>
		public float value { get { return _value; } set { _value = Mathf.Clamp(value, minValue, maxValue); } }
	}
}
