using JALDETO.Gui.Utils;
using UnityEngine;

using JALDETO.Localization;

using JALDETO.Gui;

namespace JALDETO
{
	using JALDETO.Gui.Multiplatform;
	using System.Collections.Generic;
	/// <summary>
	/// Menu section that exposes button presses as events; every handler body is empty, so none of
	/// these events is raised here.
	/// </summary>
	internal class MainMenuGuiSection : ISection
	{
		#region Variables

		private LayoutManager layoutManager;
		private GuiManager gui;

	

	/// <summary>
	/// Stays false because Initialize does nothing.
	/// </summary>
	private bool Initialized = false;


	#region Events

	public delegate void MainMenuMessage();

	/// The play button for the Football game has been pressed.
	public event MainMenuMessage onFootballPlayButtonPressed;
	public event MainMenuMessage onFootballPlayButtonMouseOver;

	/// The play button for the Dance game has been pressed.
	public event MainMenuMessage onDancePlayButtonPressed;
	public event MainMenuMessage onDancePlayButtonMouseOver;

	/// The home button in the topleft corner of the window has been pressed.
	public event MainMenuMessage OnHomeButtonPressed;

	/// The language option button in the topleft corner of the window has been pressed.
	public event MainMenuMessage onLanguageButtonPressed;

	/// The tutorial button has been pressed.
	public event MainMenuMessage onTutorialButtonPressed;

	#endregion

	#endregion

	#region Constructors
	#endregion
	#region Functions
	
	public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager) {
	}
	
	private void InitializeLayoutManagers(GuiManager gui, AssetDatabaseManager assetDBManager)
	{
	}
	
	private void registerLayoutHandlers()
	{
	}

	private void HomeButton_MousePressEvent(IInteractiveObject clickedObject)
	{
	}


	private void FootballPlayButton_MouseOverEvent(IInteractiveObject clickedObject)
	{
	}

	private void DancePlayButton_MouseOverEvent(IInteractiveObject clickedObject)
	{
	}


	private void HelpButton_MousePressEvent(IInteractiveObject clickedObject)
	{
	}


	private void LanguageButton_MousePressEvent(IInteractiveObject clickedObject)
	{
	}

	private void HighScoreButton_MousePressEvent (IInteractiveObject clickedObject)
	{
	}

	private void HighScoreBackButton_MousePressEvent(IInteractiveObject clickObject)
	{
	}
	private void ShowHighScores(bool visibility)
	{
	}


	
	private void FootballPlayButton_MousePressEvent(IInteractiveObject clickedObject)
	{
	}

	private void DancePlayButton_MousePressEvent(IInteractiveObject clickedObject)
	{
	}
	
	/// <summary>
	/// Empty body, so passing null or short lists has no effect.
	/// </summary>
	public void SetHighScores(List<int> DanceHighScore, List<int> FootballHighScore)
	{
	}
	
	private void layoutManager_LayoutChangedEvent(ILayout oldLayout, ILayout newLayout)
	{
	}
	
		private void ExitButton_MousePressEvent(IInteractiveObject clickedObject) {
			
		}
	public void Entered()
	{
	}

	public void Exited()
	{	
	}
	#endregion
	}//class
}//namespace
