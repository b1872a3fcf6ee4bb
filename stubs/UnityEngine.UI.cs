// Stand-in for Unity's UI components (UnityEngine.UI): what they show is kept in fields, nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		private float fill;

		public Color color;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Dropdown : Behaviour
	{
		public int value;
	}
}
