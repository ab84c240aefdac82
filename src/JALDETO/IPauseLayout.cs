/*
 * What PauseGameGUISection needs from a pause layout: background, back, flip camera and main menu
 * buttons.
 */
using JALDETO;

using JALDETO.Gui.Multiplatform;
using JALDETO.ExtremeFootball;
using JALDETO.Gui;
using JALDETO.Gui.Utils;
namespace JALDETO
{
	internal interface IPauseLayout : ILayout, IPlatformSelectable
	{
		Image bg
		{
			get;
			set;
		}
		Button Back
		{
			get;
			set;
		}
		Button FlipCamera
		{
			get;
			set;
		}
		Button MainMenu
		{
			get;
			set;
		}

	}
}//namespace
