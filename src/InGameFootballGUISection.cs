using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

/// <summary>
/// Drives the in-game football layouts: popups, score, balls, marker prompts and Facebook status.
/// </summary>
internal class InGameFootballGUISection : ISection
{
	#region Member Fields
	//========================================================================================================================================================
	// Members
	LayoutManager layoutManager;
	GuiManager gui;
	Main main;
	/// <summary>
	/// Set once Initialize has run.
	/// </summary>
	bool Initialized = false;
	#endregion
	
	public delegate void InGameFootballMessage();
	/// <summary>
	/// Shot callback carrying horizontal curve, vertical curve and force.
	/// </summary>
	public delegate void Shooting(float hCurve, float vCurve, float force);
	private float XDirection;
	private float YDirection;
	/// <summary>
	/// Power-up time, 1 by default.
	/// </summary>
	public float PowerUpTime = 1;
	
	/// <summary>
	/// Balls of the game, and how many of them are shot; the score last shown.
	/// </summary>
	int numberOfBalls;
	int ballsShot;
	int lastScore;
	/// <summary>
	/// Time left for the shown popups to grow from their start style to their full size.
	/// </summary>
	float powerUpLeft;
	/// <summary>
	/// The last upload status; it shows while the HUD is entered.
	/// </summary>
	FacebookStatus facebookStatus;
	bool entered;

	IInGameFootballLayout Layout { get { return (IInGameFootballLayout)layoutManager.CurrentLayout; } }
	
	public void Initialize(Main main, GuiManager gui, AssetDatabaseManager assetDBManager)
	{
		this.main = main;
		this.gui = gui;
		InitializeLayoutManagers(gui, assetDBManager);
		registerLayoutHandlers();
		Initialized = true;
	}
	
	/// <summary>
	/// Initializes the layout managers
	/// </summary>
	private void InitializeLayoutManagers(GuiManager gui, AssetDatabaseManager assetDBManager)
	{
		layoutManager = new LayoutManager();
		layoutManager.LayoutChangedEvent += layoutManager_LayoutChangedEvent;

		InGameFootballDefaultLayout layout = new InGameFootballDefaultLayout();
		layout.Initialize(gui, assetDBManager);
		layoutManager.Initialize(layout);
		gui.AddLayoutManager(layoutManager);
	}

	/// <summary>
	/// Register Layout Handlers
	/// </summary>
	private void registerLayoutHandlers()
	{
		Layout.PauseButton.MousePressEvent += main.OnGamePause;
		Layout.ScreenshotButton.MousePressEvent += main.OnSnapshot;
	}
	
	/// <summary>
	/// Shows the score; a higher one than before gives the goal popup its points.
	/// </summary>
	public void setScore(int score)
	{
		if (score > lastScore)
			setCurrentGoalScore(score - lastScore);
		lastScore = score;
		Layout.setScore(score);
	}

	public void setCurrentGoalScore(int newCurrentGoalScore)
	{
		Layout.PopupGool.Value = "+" + newCurrentGoalScore;
	}
	
	#region Helpers
	/// <summary>
	/// The start and end style helpers come in Image and Text overloads.
	/// </summary>
	private void setStartStyle(Image guiObject)
	{
		guiObject.Enabled = true;
		powerUpLeft = PowerUpTime;
	}
	
	/// <summary>
	/// Sets the end style for the image wiht the given parameters
	/// </summary>
	/// <param name='guiObject'>
	/// Image to set and style
	/// </param>
	private void setEndStyle(Image guiObject)
	{	
		guiObject.Enabled = false;
		guiObject.GuiObject.transform.localScale = new UnityEngine.Vector3(1, -1, 1);
	}
	
	/// <summary>
	/// Setup the initial parameters for the text wiht the given parameters
	/// </summary>
	/// <param name='guiObject'>
	/// Text to set and style
	/// </param>
	private void setStartStyle(Text guiObject)
	{
		guiObject.Toggler.IsEnabled = true;
		powerUpLeft = PowerUpTime;
	}
	
	/// <summary>
	/// Sets the end style for the text wiht the given parameters
	/// </summary>
	/// <param name='guiObject'>
	/// Text to set and style
	/// </param>
	private void setEndStyle(Text guiObject)
	{
		guiObject.Toggler.IsEnabled = false;
		guiObject.CharacterSize = 1;
	}
	#endregion
	
	/// <summary>
	/// Each Show popup method has a matching Hide method.
	/// </summary>
	public void ShowPopUp_Gool()
	{
		setStartStyle(Layout.PopupGool);
	}
	
	public void ShowPopUp_Corner()
	{
		setStartStyle(Layout.PopupCorner);
	}
	
	public void ShowPopUp_GoolText()
	{
		setStartStyle(Layout.PopupGoolTitle);
	}
	
	public void ShowPopUp_MissedText()
	{
		setStartStyle(Layout.PopupMissedTitle);
	}
	
	public void HidePopUp_Gool()
	{
		setEndStyle(Layout.PopupGool);
	}
	
	public void HidePopUp_Corner()
	{
		setEndStyle(Layout.PopupCorner);
	}
	
	public void HidePopUp_GoolText()
	{
		setEndStyle(Layout.PopupGoolTitle);
	}
	
	public void HidePopUp_MissedText()
	{
		setEndStyle(Layout.PopupMissedTitle);
	}
	
	public void ShowPlaceAllMarkers()
	{
		ShowPlaceAllMarkers(true);
	}
	
	public void HidePlaceAllMarkers()
	{
		ShowPlaceAllMarkers(false);
	}
	
	public void ShowSearchingForMarkers()
	{
		Layout.SearchForMarkersIcon.Enabled = true;
	}
	
	public void HideSearchingForMarkers()
	{
		Layout.SearchForMarkersIcon.Enabled = false;
	}

	/// <summary>
	/// The prompt, its icon and black background take the place of the score, balls and buttons, or give it back.
	/// </summary>
	void ShowPlaceAllMarkers(bool visible)
	{
		Layout.PlaceAllMarkers.Enabled = visible;
		Layout.PlaceAllMarkersIcon.Enabled = visible;
		Layout.PlaceAllMarkersBlackBackground.Enabled = visible;
		Layout.Score.Toggler.IsEnabled = !visible;
		ToggleScoreBackground(!visible);
		Layout.PauseButton.Toggler.IsEnabled = !visible;
		Layout.ScreenshotButton.Toggler.IsEnabled = !visible;
		Layout.LionLogo.Enabled = !visible;
		for (int i = 0; i < Layout.footballImages.Length; i++)
			Layout.footballImages[i].Enabled = !visible && i >= ballsShot && i < numberOfBalls;
	}
	
	/// <summary>
	/// Grows the shown popups from half to full size in PowerUpTime.
	/// </summary>
	public void Update (float deltaTime)
	{
		if (powerUpLeft <= 0)
			return;
		powerUpLeft -= deltaTime;
		float scale = 1 - UnityEngine.Mathf.Max(powerUpLeft, 0) / PowerUpTime / 2;
		foreach (Image popup in new Image[] { Layout.PopupCorner, Layout.PopupGoolTitle, Layout.PopupMissedTitle })
			if (popup.Toggler.IsEnabled)
				popup.GuiObject.transform.localScale = new UnityEngine.Vector3(scale, -scale, 1);
		Layout.PopupGool.CharacterSize = scale;
	}
	
	/// <summary>
	/// Takes the index of the current shot.
	/// </summary>
	public void KillOneAmmunitionBall (int currentShot)
	{
		ballsShot = currentShot + 1;
		Layout.footballImages[currentShot].Enabled = false;
	}
	
	/// <summary>
	/// Takes the number of balls to show.
	/// </summary>
	public void ShowBalls (int numberOfBalls)
	{
		this.numberOfBalls = numberOfBalls;
		ballsShot = 0;
		for (int i = 0; i < Layout.footballImages.Length; i++)
			Layout.footballImages[i].Enabled = i < numberOfBalls;
	}

	/// <summary>
	/// Hides the balls already shot, those before the current shot.
	/// </summary>
	public void DeactivateBalls (int currentShot)
	{
		for (int i = 0; i < currentShot; i++)
			Layout.footballImages[i].Enabled = false;
	}
	
	public void ShowFacebookStatus(FacebookStatus status)
	{
		facebookStatus = status;
		if (entered)
			Layout.ShowFacebookStatus(status);
	}

	public void ToggleScoreBackground(bool visible)
	{
		Layout.ScoreBackground.Enabled = visible;
	}
			
	/// <summary>
	/// Rewires the layout when the active layout changes.
	/// </summary>
	void layoutManager_LayoutChangedEvent (ILayout oldLayout, ILayout newLayout)
    {
		if (Initialized)
			registerLayoutHandlers();
	}
	
	/// <summary>
	/// Shows the HUD with no popup or prompt, the balls not yet shot and the last upload status.
	/// </summary>
	public void Entered()
	{	
		entered = true;
		layoutManager.Entered();
		HidePopUp_Gool();
		HidePopUp_Corner();
		HidePopUp_GoolText();
		HidePopUp_MissedText();
		HideSearchingForMarkers();
		ShowPlaceAllMarkers(false);
		ShowFacebookStatus(facebookStatus);
	}

	public void Exited()
	{	
		entered = false;
		layoutManager.Exited();
	}
}
