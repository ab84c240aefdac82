/*
 * Holds the textures, font, sound clip and material assigned in the Inspector for the game's
 * screens, and publishes the one component in the scene through the static Instance, which Awake
 * sets. Other code reads fields straight off that instance, such as the in-game layout's text
 * elements taking NumberFont, so this component must have woken before those elements are built.
 */
using UnityEngine;

/// <summary>
/// GUI asset manager.
/// </summary>
public class GUIAssetManager : MonoBehaviour
{
	public Texture2D BackGroundImage = null;
	public Texture2D ExitButton = null;
	/// <summary>
	/// Font of every Text that InGameFootballDefaultLayout.CreateText makes; that call reads it
	/// through Instance, so a null here is passed on as their font.
	/// </summary>
	public Font NumberFont = null;
	//1 - Dance And Football Version
	//new
	public Texture2D EnglishFootballImage = null;
	/// <summary>
	/// Most images come as English and Arabic pairs; nothing in this class chooses between them by
	/// language.
	/// </summary>
	public Texture2D ArabicFootballImage = null;
	public Texture2D EnglishDanceImage = null;
	public Texture2D ArabicDanceImage = null;
	
	public Texture2D EnglishPLayButtonImage = null;
	public Texture2D ArabicPLayButtonImage = null;
	public Texture2D FootballPlayButtonBall = null;
	public Texture2D DancePlayButtonSign = null;
	public Texture2D EnglishHighScoreImage = null;
	public Texture2D ArabicHighScoreImage = null;
	public Texture2D BackImage = null;
	public Texture2D HelpButtonImage = null;
	public Texture2D ArabicButtonImage = null;
	public Texture2D EnglishButtonImage = null;
	public Texture2D HighScoresImage = null;
	public Texture2D HomeButtonImage = null;
	public Texture2D ToturialImage = null;
	public Texture2D VideoButtonImage = null;
	
	//2- Football Version
	public Texture2D FootballLionLogoEnglish = null;
	public Texture2D FootballLionLogoArabic = null;

	//1-Dance Version
	public Texture2D DanceLionLogoEnglish = null;
	public Texture2D DanceLionLogoArabic = null;


	//1-Common between languages in popups
	public Texture2D popupCornerImage=null;
	public Texture2D popupCornerImageArabic = null;
	public Texture2D popupGoolTextImage=null;
	public Texture2D popupGoolTextImageArabic = null;
	public Texture2D popupMissedTextImage=null;
	public Texture2D popupMissedTextImageArabic = null;

	public Material mouseTrailMaterial = null;
	public Texture2D ballTexture = null;
	public Texture2D MoveStreakImage = null;
	
	//2-Football Version

	//Game UI bundle items
	//3- Football Version
	public Texture2D X1 = null;
	public Texture2D X2 = null;
	public Texture2D X3 = null;
	public Texture2D X4 = null;
	public Texture2D X5 = null;
	public Texture2D TouchButton = null;
	public Texture2D Ring = null;
	public Texture2D Ripple = null;
	public Texture2D ScoreBackground = null;
	
	public Texture2D PlaceAllMarkersArabic=null;
	public Texture2D PlaceAllMarkersEnglish=null;
	public Texture2D PlaceAllMarkersIcon=null;
	public Texture2D PasuedButton = null;
	public Texture2D ScreenshotButton = null;
	/// <summary>
	/// These names match the keys InGameFootballDefaultLayout builds as "FacebookStatus" plus a
	/// status value.
	/// </summary>
	public Texture2D FacebookStatusSucceeded = null;
	public Texture2D FacebookStatusFailed = null;
	/// <summary>
	/// Sound data and music
	/// </summary>
	
	// 1- Play Button Click Sound
	public AudioClip CameraClickSound= null;

	/// <summary>
	/// Pause Screen Bundle 
	/// </summary>
	public Texture2D PauseGameBackButtonEnglish = null;
	public Texture2D PauseGameBackButtonArabic = null;	
	public Texture2D PauseGameFlipCameraButtonEnglish = null;
	public Texture2D PauseGameFlipCameraButtonArabic = null;
	public Texture2D PauseGameMainMenuButtonEnglish = null;
	public Texture2D PauseGameMainMenuButtonArabic = null;
	public Texture2D PauseBackGround = null;
	public Texture2D PauseBackGroundArabic = null;

	/// <summary>
	/// High Score Bundle 
	/// </summary>
	public Texture2D PlayerScoreTitle = null;
	public Texture2D PlayerScoreTitleArabic = null;
	/// <summary>
	/// Each of the ball and chips-bag icons comes in an active and an inactive form.
	/// </summary>
	public Texture2D PlayerScoreActiveBall = null;
	public Texture2D PlayerScoreInactiveBall = null;
	public Texture2D PlayerScoreActiveChipsBag = null;
	public Texture2D PlayerScoreInactiveChipsBag = null;
	public Texture2D PlayerScoreContinue = null;
	public Texture2D PlayerScoreContinueArabic = null;
	public Texture2D PlayerScorePlus = null;

	/// <summary>
	/// FaceBook  Bundle 
	/// </summary>
	public Texture2D ShareOnFaceBookEnglish = null;
	public Texture2D ShareOnFaceBookArabic = null;
	public Texture2D FacebookUploadButton = null;
	public Texture2D FacebookCancelButton = null;
	public Texture2D FacebookUploadSuccess = null;
	public Texture2D FacebookUploadFailed = null;
	
	// singleton
	static GUIAssetManager instance = null;
	public static GUIAssetManager Instance { get { return instance; } }

	void Awake ()
	{
		// Each Awake overwrites the reference, so if two managers exist the one that woke last is
		// the one returned.
		instance = this;
	}
}
