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
	
	public void Initialize(Main main, GuiManager gui, AssetDatabaseManager assetDBManager)
	{
	}
	
	/// <summary>
	/// Initializes the layout managers
	/// </summary>
	private void InitializeLayoutManagers(GuiManager gui, AssetDatabaseManager assetDBManager)
	{
	}

	/// <summary>
	/// Register Layout Handlers
	/// </summary>
	private void registerLayoutHandlers()
	{
	}
	
	public void setScore(int score)
	{
	}

	public void setCurrentGoalScore(int newCurrentGoalScore)
	{
	}
	
	#region Helpers
	/// <summary>
	/// The start and end style helpers come in Image and Text overloads.
	/// </summary>
	private void setStartStyle(Image guiObject)
	{
	}
	
	/// <summary>
	/// Sets the end style for the image wiht the given parameters
	/// </summary>
	/// <param name='guiObject'>
	/// Image to set and style
	/// </param>
	private void setEndStyle(Image guiObject)
	{	
	}
	
	/// <summary>
	/// Setup the initial parameters for the text wiht the given parameters
	/// </summary>
	/// <param name='guiObject'>
	/// Text to set and style
	/// </param>
	private void setStartStyle(Text guiObject)
	{
	}
	
	/// <summary>
	/// Sets the end style for the text wiht the given parameters
	/// </summary>
	/// <param name='guiObject'>
	/// Text to set and style
	/// </param>
	private void setEndStyle(Text guiObject)
	{
	}
	#endregion
	
	/// <summary>
	/// Each Show popup method has a matching Hide method.
	/// </summary>
	public void ShowPopUp_Gool()
	{
	}
	
	public void ShowPopUp_Corner()
	{
	}
	
	public void ShowPopUp_GoolText()
	{
	}
	
	public void ShowPopUp_MissedText()
	{
	}
	
	public void HidePopUp_Gool()
	{
	}
	
	public void HidePopUp_Corner()
	{
	}
	
	public void HidePopUp_GoolText()
	{
	}
	
	public void HidePopUp_MissedText()
	{
	}
	
	public void ShowPlaceAllMarkers()
	{
	}
	
	public void HidePlaceAllMarkers()
	{
	}
	
	public void ShowSearchingForMarkers()
	{
	}
	
	public void HideSearchingForMarkers()
	{
	}
	
	public void Update (float deltaTime)
	{
	}
	
	/// <summary>
	/// Takes the index of the current shot.
	/// </summary>
	public void KillOneAmmunitionBall (int currentShot)
	{
	}
	
	/// <summary>
	/// Takes the number of balls to show.
	/// </summary>
	public void ShowBalls (int numberOfBalls)
	{
	}

	public void DeactiveBalls (int currentShot)
	{
	}
	
	public void ShowFacebookStatus(FacebookStatus status)
	{
	}

	public void ToggleScoreBackground(bool visible)
	{
	}
			
	/// <summary>
	/// Rewires the layout when the active layout changes.
	/// </summary>
	void layoutManager_LayoutChangedEvent (ILayout oldLayout, ILayout newLayout)
    {
	}
	
	public void Entered()
	{	
	}

	public void Exited()
	{	
	}
}
