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
	bool started;
	
	public Text PopupGool
	{
		get
		{
			return this.Text_PopupGool;
		}
		set
		{
			this.Text_PopupGool = value;
		}
	}
	
	public Image PopupCorner
	{
		get
		{
			return this.Image_PopupCorner;
		}
		set
		{
			this.Image_PopupCorner = value;
		}
	}
	
	public Image PopupGoolTitle 
	{
		get
		{
			return this.Image_PopupGoolTitle;
		}
		set
		{
			this.Image_PopupGoolTitle = value;
		}
	}
	
	public Image PopupMissedTitle 
	{
		get
		{
			return this.Image_PopupMissedTitle;
		}
		set
		{
			this.Image_PopupMissedTitle = value;
		}
	}
	
	public Image LionLogo 
	{
		get
		{
			return this.Image_LionLogo;
		}
		set
		{
			this.Image_LionLogo = value;
		}
	}
	
	/// <summary>
	/// Assigns the Image_rightArrow array.
	/// </summary>
	public Image[] footballImages 
	{
		get
		{
			return this.Image_rightArrow;
		}
		set
		{
			this.Image_rightArrow = value;
		}
	}
	
	public Button PauseButton
	{
		get
		{
			return this.Button_Pause;
		}
		set
		{
			this.Button_Pause = value;
		}
	}
	
	public Button ScreenshotButton
	{
		get
		{
			return this.Button_Screenshot;
		}
		set
		{
			this.Button_Screenshot = value;
		}
	}

	public Image FacebookStatusIcon
	{
		get
		{
			return this.Image_FacebookStatusIcon;
		}
		set
		{
			this.Image_FacebookStatusIcon = value;
		}
	}

	public Image PlaceAllMarkers
	{
		get
		{
			return this.Image_PlaceAllMarkers;
		}
		set
		{
			this.Image_PlaceAllMarkers = value;
		}
	}
	
	public Image PlaceAllMarkersIcon
	{
		get
		{
			return this.Image_PlaceAllMarkersIcon;
		}
		set
		{
			this.Image_PlaceAllMarkersIcon = value;
		}
	}
	
	public Image SearchForMarkersIcon
	{
		get
		{
			return this.Image_SearchForMarkersIcon;
		}
		set
		{
			this.Image_SearchForMarkersIcon = value;
		}
	}
	
	public Image PlaceAllMarkersBlackBackground
	{
		get
		{
			return this.Image_PlaceAllMarkersBlackBackground;
		}
		set
		{
			this.Image_PlaceAllMarkersBlackBackground = value;
		}
	}
	
	public Text Score
	{
		get
		{
			return this.Text_Score;
		}
		set
		{
			this.Text_Score = value;
		}
	}
	
	public Image ScoreBackground
	{
		get
		{
			return this.Image_ScoreBackground;
		}
		set
		{
			this.Image_ScoreBackground = value;
		}
	}

	public bool Started {get{return started;} set{started = value;}}
	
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
