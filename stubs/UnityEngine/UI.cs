// Stand-in for Unity's UI and event types (not the engine): widgets hold their values, events call their listeners.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => listeners.Add(call);
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite overrideSprite;
		public float fillAmount = 1f;
	}

	public class Button : EventSystems.UIBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
		public Image image => GetComponent<Image>();
	}

	public class Slider : EventSystems.UIBehaviour
	{
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		float current;

		/// <summary>Kept within 0..1; a change calls the listeners.</summary>
		public float value
		{
			get => current;
			set
			{
				// The value is clamped to a fixed 0..1, whereas Unity clamps to the slider's
				// minValue and maxValue, which can be changed.
				float v = System.Math.Clamp(value, 0f, 1f);
				if (v == current)
					return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}
