/*
 * Contract for the in-game football layout: settable GUI elements for the goal and corner popups,
 * logo, football images, pause and screenshot buttons, marker-placement prompts and the score,
 * plus setScore to write the score and ShowFacebookStatus to show an upload state.
 */
using JALDETO;

using JALDETO.Gui.Multiplatform;
using JALDETO.ExtremeFootball;
using JALDETO.Gui;
using JALDETO.Gui.Utils;

internal interface IInGameFootballLayout : ILayout, IPlatformSelectable
{
	Text PopupGool
	{
		get;
		set;
	}
	Image PopupCorner
	{
		get;
		set;
	}
	Image PopupGoolTitle
	{
		get;
		set;
	}
	Image PopupMissedTitle
	{
		get;
		set;
	}
	Image LionLogo
	{
		get;
		set;
	}
	Image[] footballImages
	{
		get;
		set;
	}
	Button PauseButton
	{
		get;
		set;
	}
	Button ScreenshotButton
	{
		get;
		set;
	}
	Image FacebookStatusIcon
	{
		get;
		set;
	}
	Image PlaceAllMarkers
	{
		get;
		set;
	}
	Image PlaceAllMarkersIcon
	{
		get;
		set;
	}
	Image SearchForMarkersIcon
	{
		get;
		set;
	}
	Image PlaceAllMarkersBlackBackground
	{
		get;
		set;
	}
	Text Score
	{
		get;
		set;
	}
	Image ScoreBackground
	{
		get;
		set;
	}
	void setScore(int score);

	void ShowFacebookStatus(FacebookStatus status);
}
