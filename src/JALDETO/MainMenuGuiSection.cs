using JALDETO.Gui.Utils;
using UnityEngine;

using JALDETO.Localization;

using JALDETO.Gui;

namespace JALDETO
{
	using JALDETO.Gui.Multiplatform;
	using System.Collections.Generic;
	/// <summary>
	/// Menu section that exposes the button presses of its layout as events.
	/// </summary>
	internal class MainMenuGuiSection : ISection
	{
		#region Variables

		private LayoutManager layoutManager;
		private GuiManager gui;

	

	/// <summary>
	/// Set once Initialize has run.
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
		this.gui = gui;
		this.InitializeLayoutManagers(gui, assetDBManager);
		this.registerLayoutHandlers();
		this.Initialized = true;
	}
	
	private void InitializeLayoutManagers(GuiManager gui, AssetDatabaseManager assetDBManager)
	{
		this.layoutManager = new LayoutManager();
		this.layoutManager.LayoutChangedEvent += this.layoutManager_LayoutChangedEvent;

		MainMenuDefaultLayout layout = new MainMenuDefaultLayout();
		layout.Initialize(gui, assetDBManager);
		this.layoutManager.Initialize(layout);
		gui.AddLayoutManager(this.layoutManager);
	}
	
	private void registerLayoutHandlers()
	{
		MainMenuDefaultLayout layout = (MainMenuDefaultLayout)this.layoutManager.CurrentLayout;
		layout.HomeButton.MousePressEvent += this.HomeButton_MousePressEvent;
		layout.HighScoreButton.MousePressEvent += this.HighScoreButton_MousePressEvent;
		layout.LanguageButton.MousePressEvent += this.LanguageButton_MousePressEvent;
		layout.HelpButton.MousePressEvent += this.HelpButton_MousePressEvent;
		layout.FootballPlayButton.MousePressEvent += this.FootballPlayButton_MousePressEvent;
		layout.FootballPlayButton.MouseOverEvent += this.FootballPlayButton_MouseOverEvent;
		layout.DancePlayButton.MousePressEvent += this.DancePlayButton_MousePressEvent;
		layout.DancePlayButton.MouseOverEvent += this.DancePlayButton_MouseOverEvent;
		layout.HighScoreBackButton.MousePressEvent += this.HighScoreBackButton_MousePressEvent;
	}

	private void HomeButton_MousePressEvent(IInteractiveObject clickedObject)
	{
		this.ShowHighScores(false);
		if (this.OnHomeButtonPressed != null)
			this.OnHomeButtonPressed();
	}


	private void FootballPlayButton_MouseOverEvent(IInteractiveObject clickedObject)
	{
		if (this.onFootballPlayButtonMouseOver != null)
			this.onFootballPlayButtonMouseOver();
	}

	private void DancePlayButton_MouseOverEvent(IInteractiveObject clickedObject)
	{
		if (this.onDancePlayButtonMouseOver != null)
			this.onDancePlayButtonMouseOver();
	}


	private void HelpButton_MousePressEvent(IInteractiveObject clickedObject)
	{
		if (this.onTutorialButtonPressed != null)
			this.onTutorialButtonPressed();
	}


	private void LanguageButton_MousePressEvent(IInteractiveObject clickedObject)
	{
		if (this.onLanguageButtonPressed != null)
			this.onLanguageButtonPressed();
	}

	private void HighScoreButton_MousePressEvent (IInteractiveObject clickedObject)
	{
		this.ShowHighScores(true);
	}

	private void HighScoreBackButton_MousePressEvent(IInteractiveObject clickObject)
	{
		this.ShowHighScores(false);
	}

	/// <summary>
	/// Shows or hides the high-score panels (backgrounds, the three slots of each game) and their back button.
	/// </summary>
	private void ShowHighScores(bool visibility)
	{
		MainMenuDefaultLayout layout = (MainMenuDefaultLayout)this.layoutManager.CurrentLayout;
		layout.FootballHighScoreBackGround.Enabled = visibility;
		layout.DanceHighScoreBackGround.Enabled = visibility;
		foreach (Text slot in new Text[] { layout.FootballHighScore1, layout.FootballHighScore2, layout.FootballHighScore3,
			layout.DanceHighScore1, layout.DanceHighScore2, layout.DanceHighScore3 })
			slot.Toggler.IsEnabled = visibility;
		layout.HighScoreBackButton.Toggler.IsEnabled = visibility;
	}


	
	private void FootballPlayButton_MousePressEvent(IInteractiveObject clickedObject)
	{
		if (this.onFootballPlayButtonPressed != null)
			this.onFootballPlayButtonPressed();
	}

	private void DancePlayButton_MousePressEvent(IInteractiveObject clickedObject)
	{
		if (this.onDancePlayButtonPressed != null)
			this.onDancePlayButtonPressed();
	}
	
	/// <summary>
	/// Writes the top three scores of each game into its slots; a slot without a score shows "-".
	/// </summary>
	public void SetHighScores(List<int> DanceHighScore, List<int> FootballHighScore)
	{
		MainMenuDefaultLayout layout = (MainMenuDefaultLayout)this.layoutManager.CurrentLayout;
		Text[] football = { layout.FootballHighScore1, layout.FootballHighScore2, layout.FootballHighScore3 };
		Text[] dance = { layout.DanceHighScore1, layout.DanceHighScore2, layout.DanceHighScore3 };
		for (int i = 0; i < 3; i++)
		{
			football[i].Value = (FootballHighScore != null && i < FootballHighScore.Count) ? "" + FootballHighScore[i] : "-";
			dance[i].Value = (DanceHighScore != null && i < DanceHighScore.Count) ? "" + DanceHighScore[i] : "-";
		}
	}
	
	/// <summary>
	/// A layout selected for another platform or language gets the button handlers.
	/// </summary>
	private void layoutManager_LayoutChangedEvent(ILayout oldLayout, ILayout newLayout)
	{
		if (this.Initialized)
			this.registerLayoutHandlers();
	}
	
		private void ExitButton_MousePressEvent(IInteractiveObject clickedObject) {
			
		}
	public void Entered()
	{
		this.layoutManager.Entered();
		this.ShowHighScores(false);
	}

	public void Exited()
	{	
		this.layoutManager.Exited();
	}
	#endregion
	}//class
}//namespace
