using UnityEngine;
using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

/// <summary>
/// In-game football HUD. It covers goal, corner and missed popups, the score, the pause and
/// screenshot buttons, the Facebook status and the marker prompts.
/// </summary>
internal class InGameFootballDefaultLayout : ILayout, JALDETO.Gui.Multiplatform.IPlatformSelectable, IInGameFootballLayout
{
	//========================================================================================================================================================
	// Members
	LayoutHandler layoutHandler = null;
	
	GuiManager gui = null;
	AssetDatabaseManager assetDBManager = null;
	
	//========================================================================================================================================================
	// GUI Elements
	// Game Feilds
	Text Text_PopupGool = null;
	Image Image_PopupCorner = null;
	Image Image_PopupGoolTitle = null;
	Image Image_PopupMissedTitle = null;
	Image Image_LionLogo = null;
	/// <summary>
	/// Images assigned through footballImages.
	/// </summary>
	Image[] Image_rightArrow = null;
    Button Button_Pause = null;
	Button Button_Screenshot = null;
	/// <summary>
	/// Shows the result of the last Facebook upload.
	/// </summary>
	Image Image_FacebookStatusIcon = null;

	/// <summary>
	/// Prompt shown until all markers are placed, drawn over a black background.
	/// </summary>
	Image Image_PlaceAllMarkers = null;
	Image Image_PlaceAllMarkersIcon = null;
	Image Image_SearchForMarkersIcon = null;
	Image Image_PlaceAllMarkersBlackBackground = null;
	Text Text_Score = null;
	Image Image_ScoreBackground = null;

	bool canUpload;
	
	public Text PopupGool
	{
		set
		{
		}
	}
	
	public Image PopupCorner
	{
		set
		{
		}
	}
	
	public Image PopupGoolTitle 
	{
		set
		{
		}
	}
	
	public Image PopupMissedTitle 
	{
		set
		{
		}
	}
	
	public Image LionLogo 
	{
		set
		{
		}
	}
	
	/// <summary>
	/// Assigns the Image_rightArrow array.
	/// </summary>
	public Image[] footballImages 
	{
		set
		{
		}
	}
	
	public Button PauseButton
	{
		set
		{
		}
	}
	
	public Button ScreenshotButton
	{
		set
		{
		}
	}

	public Image FacebookStatusIcon
	{
		set
		{
		}
	}

	public Image PlaceAllMarkers
	{
		set
		{
		}
	}
	
	public Image PlaceAllMarkersIcon
	{
		set
		{
		}
	}
	
	public Image SearchForMarkersIcon
	{
		set
		{
		}
	}
	
	public Image PlaceAllMarkersBlackBackground
	{
		set
		{
		}
	}
	
	public Text Score
	{
		set
		{
		}
	}
	
	public Image ScoreBackground
	{
		set
		{
		}
	}

	public bool Started {set{}}
	
	//========================================================================================================================================================
	// IPlatformSelectable Methods
	public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager)
	{	
	}
	
	/// <summary>
	/// Handles a switch of asset database, for example between language bundles.
	/// </summary>
	void assetDBManager_AssetDatabaseChangedEvent (AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
    {
	}
	
	//========================================================================================================================================================
	// ILayout Methods
	public void Start()
	{	
	}
	
	public void setScore(int score)
	{	
	}

	/// <summary>
	/// Shows the icon that matches the given upload status.
	/// </summary>
	public void ShowFacebookStatus(FacebookStatus status)
	{	
	}

	/// <summary>
	/// Overloads give popup images and popup texts the same placement at the given position.
	/// </summary>
	private void applyPopupStyle (Image guiImage, Vector3 position)
	{	
	}
	
	private void applyPopupStyle (Text guiText, Vector3 position)
	{	
	}
	
	public void Entered()
	{	
	}

	public void Exited()
	{	
	}
	
    public void Destroy()
	{	
	}
}
