/*
 * Builds and textures the in-game football HUD for the JALDETO GUI. Initialize must come first: it
 * stores the GuiManager and asset database manager, subscribes to asset database changes and
 * creates the LayoutHandler that Start then fills, through CreateImage, CreateButton and
 * CreateText, with disabled elements. Textures come from the current asset database at the end of
 * Start and again on each database change, but only once started is set, since before that the
 * elements do not exist. The properties hand the elements to InGameFootballGUISection, which
 * enables and disables them; Entered, Exited and Destroy pass straight to the handler.
 */
using UnityEngine;
using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

internal class InGameFootballDefaultLayout : ILayout, JALDETO.Gui.Multiplatform.IPlatformSelectable, IInGameFootballLayout
{
	//========================================================================================================================================================
	// Members
	LayoutHandler layoutHandler = null;
	
	GuiManager gui = null;
	AssetDatabaseManager assetDBManager = null;
	
	//========================================================================================================================================================
	// GUI Elements
	// Game Fields
	Text Text_PopupGool = null;
	Image Image_PopupCorner = null;
	Image Image_PopupGoolTitle = null;
	Image Image_PopupMissedTitle = null;
	Image Image_LionLogo = null;
	/// <summary>
	/// Null until Start sizes it to the number of shots per game; SetTextures walks it, so
	/// SetTextures must not run before Start.
	/// </summary>
	Image[] Image_FootballImages = null;
    Button Button_Pause = null;
	Button Button_Screenshot = null;
	Image Image_FacebookStatusIcon = null;

	Image Image_PlaceAllMarkers = null;
	Image Image_PlaceAllMarkersIcon = null;
	Image Image_SearchForMarkersIcon = null;
	Image Image_PlaceAllMarkersBlackBackground = null;
	Text Text_Score = null;
	Image Image_ScoreBackground = null;

	bool canUpload;
	/// <summary>
	/// Set only at the end of Start; until then the change handler skips SetTextures, whose
	/// elements are still null.
	/// </summary>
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
	/// Assigns the Image_FootballImages array.
	/// </summary>
	public Image[] footballImages 
	{
		get
		{
			return this.Image_FootballImages;
		}
		set
		{
			this.Image_FootballImages = value;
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
		this.gui = gui;
		this.assetDBManager = assetDBManager;
		this.assetDBManager.AssetDatabaseChangedEvent += this.assetDBManager_AssetDatabaseChangedEvent;

		this.layoutHandler = new LayoutHandler();
		this.layoutHandler.Initialize(gui, "InGameFootballLayout");
	}
	
	/// <summary>
	/// Only the new database is used; the old one is ignored.
	/// </summary>
	void assetDBManager_AssetDatabaseChangedEvent (AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
    {
		if (this.started)
			this.SetTextures(newAssetDatabase);
	}

	/// <summary>
	/// Every image and button takes its texture from the asset database of the current language.
	/// </summary>
	void SetTextures(AssetDatabase db)
	{
		GuiManager.SetTexture(Image_PopupCorner, db.getTexture("popupCornerImage"));
		GuiManager.SetTexture(Image_PopupGoolTitle, db.getTexture("popupGoolTextImage"));
		GuiManager.SetTexture(Image_PopupMissedTitle, db.getTexture("popupMissedTextImage"));
		GuiManager.SetTexture(Image_LionLogo, db.getTexture("FootballLionLogo"));
		// Every ammunition ball gets the same texture.
		foreach (Image ball in Image_FootballImages)
			GuiManager.SetTexture(ball, db.getTexture("ballTexture"));
		GuiManager.SetTexture(Button_Pause, db.getTexture("PasuedButton"));
		GuiManager.SetTexture(Button_Screenshot, db.getTexture("ScreenshotButton"));
		// Starts on the succeeded icon; ShowFacebookStatus later swaps the Normal style texture
		// per status.
		GuiManager.SetTexture(Image_FacebookStatusIcon, db.getTexture("FacebookStatusSucceeded"));
		GuiManager.SetTexture(Image_PlaceAllMarkers, db.getTexture("PlaceAllMarkers"));
		GuiManager.SetTexture(Image_PlaceAllMarkersIcon, db.getTexture("PlaceAllMarkersIcon"));
		GuiManager.SetTexture(Image_SearchForMarkersIcon, db.getTexture("Ring"));
		GuiManager.SetTexture(Image_ScoreBackground, db.getTexture("ScoreBackground"));
	}
	
	//========================================================================================================================================================
	// ILayout Methods
	/// <summary>
	/// Creates the HUD on a 1024 x 768 screen: logo, score and buttons along the top, one ammunition ball per shot
	/// along the bottom, the popups in the middle, the marker prompt over a black background. All start hidden.
	/// </summary>
	public void Start()
	{	
		// Most HUD items share depth -90; the score background takes -91 and the marker prompt
		// layer -95 and -97.
		Image_LionLogo = CreateImage(new Rect(20, 20, 128, 64), -90);
		Image_ScoreBackground = CreateImage(new Rect(412, 10, 200, 64), -91);
		// Centered on the score background: that rect spans x 412 to 612 and y 10 to 74, whose
		// middle is (512, 42).
		Text_Score = CreateText(new Vector2(512, 42));
		Image_FacebookStatusIcon = CreateImage(new Rect(776, 20, 64, 64), -90);
		// Screenshot and Pause are 64 wide with an 18 gap; Pause ends at 940 + 64 = 1004, 20 from
		// the right edge as the logo is 20 from the left.
		Button_Screenshot = CreateButton(new Rect(858, 20, 64, 64));
		Button_Pause = CreateButton(new Rect(940, 20, 64, 64));
		// Reads Preferences.Instance, so the Preferences component must have woken first. With the
		// default 10 shots the balls sit at x 20, 60, ... 380, each 32 square at y 716, ending 20
		// above the bottom at 748.
		Image_FootballImages = new Image[Preferences.Instance.NumberOfShotsPerGame];
		for (int i = 0; i < Image_FootballImages.Length; i++)
			Image_FootballImages[i] = CreateImage(new Rect(20 + i * 40, 716, 32, 32), -90);

		// Goal and missed titles share one rect centered on x 512 (262 + 500 / 2).
		Image_PopupGoolTitle = CreateImage(new Rect(262, 200, 500, 150), -90);
		Text_PopupGool = CreateText(new Vector2(512, 420));
		Image_PopupMissedTitle = CreateImage(new Rect(262, 200, 500, 150), -90);
		// Ends at 744 + 260 = 1004, level with the right edge of the Pause button.
		Image_PopupCorner = CreateImage(new Rect(744, 110, 260, 130), -90);

		// Uses the real screen size rather than the 1024 x 768 frame, so it covers the whole
		// screen at any resolution.
		Image_PlaceAllMarkersBlackBackground = CreateImage(new Rect(0, 0, Screen.width, Screen.height), -97);
		// A 1 x 1 black texture is built here since SetTextures has no key for this image; it
		// therefore keeps its colour across language changes.
		Texture2D black = new Texture2D(1, 1);
		black.name = "PlaceAllMarkersBlackBackground";
		black.SetPixel(0, 0, Color.black);
		black.Apply();
		GuiManager.SetTexture(Image_PlaceAllMarkersBlackBackground, black);
		// The 600 x 300 prompt is centered on x 512; its icon sits below it at y 520 and the
		// search icon inside it at y 352, both centered since 480 + 32 = 512.
		Image_PlaceAllMarkers = CreateImage(new Rect(212, 184, 600, 300), -95);
		Image_PlaceAllMarkersIcon = CreateImage(new Rect(480, 520, 64, 64), -95);
		Image_SearchForMarkersIcon = CreateImage(new Rect(480, 352, 64, 64), -95);

		SetTextures(assetDBManager.CurrentAssetDatabase);
		started = true;
	}

	/// <summary>
	/// Every element is created with no content, in the Disabled state, and added to layoutHandler,
	/// which Entered, Exited and Destroy drive.
	/// </summary>
	Image CreateImage(Rect rect, float depth)
	{
		Image image = new Image();
		image.Initialize(null, rect, GuiStateMachine.StateType.Disabled);
		image.Depth = depth;
		layoutHandler.AddChild(image);
		return image;
	}

	Button CreateButton(Rect rect)
	{
		Button button = new Button();
		button.Initialize(null, rect, Button.CollisionType.Static, GuiStateMachine.StateType.Disabled);
		button.Depth = -90;
		layoutHandler.AddChild(button);
		return button;
	}

	Text CreateText(Vector2 position)
	{
		Text text = new Text();
		// Starts showing "0" in GUIAssetManager.Instance.NumberFont at size 1, so that manager
		// must have woken before Start.
		text.Initialize(position, "0", GUIAssetManager.Instance.NumberFont, 1, GuiStateMachine.StateType.Disabled);
		text.Depth = -90;
		layoutHandler.AddChild(text);
		return text;
	}
	
	public void setScore(int score)
	{	
		// Concatenating with an empty string turns the number into its decimal text, e.g. 120
		// becomes "120".
		Text_Score.Value = "" + score;
	}

	/// <summary>
	/// Shows the icon that matches the given upload status: its shown (Normal) style takes the status texture.
	/// </summary>
	public void ShowFacebookStatus(FacebookStatus status)
	{	
		// Any other status only disables the icon and leaves its style as it was.
		bool shown = (status == FacebookStatus.Succeeded) || (status == FacebookStatus.Failed);
		if (shown)
		{
			Style style = new Style();
			// The enum value's name completes the key: Succeeded gives "FacebookStatusSucceeded",
			// Failed gives "FacebookStatusFailed".
			style.Texture = assetDBManager.CurrentAssetDatabase.getTexture("FacebookStatus" + status);
			Image_FacebookStatusIcon.SetStyle(GuiStateMachine.StateType.Normal, style);
		}
		Image_FacebookStatusIcon.Enabled = shown;
	}

	private void applyPopupStyle (Image guiImage, Vector3 position)
	{	
	}
	
	private void applyPopupStyle (Text guiText, Vector3 position)
	{	
	}
	
	public void Entered()
	{	
		layoutHandler.Entered();
	}

	public void Exited()
	{	
		layoutHandler.Exited();
	}
	
    public void Destroy()
	{	
		layoutHandler.Destroy();
	}
}
