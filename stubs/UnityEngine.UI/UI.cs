// Stand-in for Unity's UI (UnityEngine.UI): buttons, texts, sliders and images, without drawing.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private List<Action> listeners = new List<Action>();

			public void AddListener(Action call)
			{
				listeners.Add(call);
			}

			public void RemoveAllListeners()
			{
				listeners.Clear();
			}

			public void Invoke()
			{
				foreach(Action call in listeners.ToArray())
				{
					call();
				}
			}
		}
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		/// <summary>
		/// Value is not clamped to min and max here, unlike Unity's Slider.
		/// </summary>
		public float value, minValue, maxValue;
	}

	public class Image : MonoBehaviour
	{
	}
}
