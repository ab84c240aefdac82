using UnityEngine;

namespace JALDETO.Gui
{
	/// <summary>
	/// Visual settings of a GUI state: texture, target rect and text settings.
	/// GUI objects read and update it in ApplyStyle.
	/// </summary>
	class Style
	{
		public Texture2D Texture { get; set; }

		public Rect Rect { get; set; }

		public Color TextColor { get; set; }

		public float TextSize { get; set; }
	}
}
