/*
 * Fills the layout and platform-selection interfaces with empty bodies: Initialize, Start,
 * Entered, Exited and Destroy do nothing, so no element is ever created, and every element
 * property is a setter that drops its value. Only Started keeps state.
 */
using UnityEngine;
using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

/// <summary>
/// It does not implement IInGameFootballLayout, so InGameFootballGUISection, which casts its
/// current layout to that interface, cannot run with this one as its layout.
/// </summary>
class InGameFootballDefaultPortraitLayout : ILayout, IPlatformSelectable
{
	//========================================================================================================================================================
	// Members
	JALDETO.Gui.Multiplatform.LayoutHandler layoutHandler = null;
	
	GuiManager gui = null;
	AssetDatabaseManager assetDBManager = null;
	
	//========================================================================================================================================================
	// GUI Elements
	// Game Fields
	Text Text_Score = null;
	
	Image Image_PopupCorner = null;
    Image Image_PopupNearHit = null;
	Image Image_PopupNearDistance = null;
	Image Image_PopupFarDistance = null;
	Image Image_PopupGoolTitle = null;
	Image Image_PopupMissedTitle = null;

	Button Button_RestartButton = null;
	Button Button_Pause = null;
	PrefabButton Button_FootballShootButton = null;
	Image Image_FootballExplosion = null;

	Text Text_PlaceAllMarkers = null;
	Text Text_MarkerChanged = null;

	bool canUpload;
	bool started;
	
	/// <summary>
	/// Assignments here are discarded and there is no getter, so the Text_ and Image_ fields above
	/// stay null.
	/// </summary>
	public Text PopupGool {set{}}
	public Image PopupCorner {set{}}
	public Image PopupNearHit {set{}}
	public Image PopupNearDistance {set{}}
	public Image PopupFarDistance {set{}}
	public Image PopupGoolTitle {set{}}
	public Image PopupMissedTitle {set{}}
	public Button RestartButton {set{}}
	public Button PauseButton {set{}}
	public PrefabButton FootballShootButton {set{}}
	public Image FootballExplosion {set{}}

	public Text PlaceAllMarkers {set{}}
	public Text MarkerChanged {set{}}

	/// <summary>
	/// The only member that stores what it is given.
	/// </summary>
	public bool Started {get{return started;} set{started = value;}}
	
	//========================================================================================================================================================
	// IPlatformSelectable Methods
	public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager)
	{	
	}

	/// <summary>
	/// Never subscribed, since Initialize is empty.
	/// </summary>
	void assetDBManager_AssetDatabaseChangedEvent (AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
	{
	}
			
	//========================================================================================================================================================
	// ILayout Methods
	public void Start()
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
