using UnityEngine;
using JALDETO.Gui;

namespace JALDETO.Gui
{
	/// <summary>
	/// Style animation implementation for the animator that adds an animation to a state
	/// </summary>
	class StyleAnimation : IAnimation
	{
		private IGuiObject image;
		private float speed;
		
		public StyleAnimation(Style originalStyle, Style newStyle, float speed)
		{
			this.speed = speed;
		}
	
		public void Update(float progress)
		{
		}
		
		public void SetImage(IGuiObject image)
		{
			this.image = image;
		}
	}
}
