// Stand-in for Unity's UI (UnityEngine.UI): no drawing; a text that changes on an object in the scene is written to the
// console as "object name: text", the stand-in's screen.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		private string _text = "";
		public Font font;
		public Color color = Color.white;

		public string text
		{
			get => _text;
			set
			{
				if (value != _text && gameObject.inScene) Console.WriteLine(gameObject.name + ": " + value);
				_text = value;
			}
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;

		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Button : Behaviour
	{
		public Image image;
	}
}
