// Stand-in for Unity's UI (UnityEngine.UI): text, image and slider as plain data; a slider calls its listeners on a new value.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public float fillAmount = 1f;
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		public class SliderEvent
		{
			readonly List<Action<float>> listeners = new List<Action<float>>();

			public void AddListener(Action<float> call)
			{
				listeners.Add(call);
			}

			internal void Invoke(float value)
			{
				foreach (Action<float> call in listeners.ToArray())
				{
					call(value);
				}
			}
		}

		float current;

		public float minValue;
		public float maxValue = 1f;
		public bool interactable = true;
		public SliderEvent onValueChanged = new SliderEvent();

		// Kept within minValue..maxValue; a new value calls the listeners.
		public float value
		{
			get { return current; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v != current)
				{
					current = v;
					onValueChanged.Invoke(v);
				}
			}
		}
	}
}
