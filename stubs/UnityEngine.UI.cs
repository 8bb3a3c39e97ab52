// Stand-in for Unity's UI module: the text, button, image and slider members the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public Image image { get { return GetComponent<Image> (); } }

		/// <summary>The handlers bound to the button, in the order a scene's OnClick list holds them.</summary>
		public class ButtonClickedEvent
		{
			List<Action> handlers = new List<Action> ();

			public void AddListener (Action handler)
			{
				handlers.Add (handler);
			}

			public void Invoke ()
			{
				foreach (Action handler in handlers)
					handler ();
			}
		}
	}
}
