/*
 * Builds the main menu's elements once and keeps them textured from the current language's asset
 * database. Initialize must run before Start: it stores the asset database manager, subscribes to
 * its change event and creates the LayoutHandler to which Start adds every element. The started
 * flag links the two paths, so a language change retextures only after Start has built the
 * elements. MainMenuGuiSection reads the buttons and text slots through the internal properties to
 * hook presses, write high scores and show or hide the score panel.
 */
using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;
using JALDETO.Gui.Utils;
using JALDETO.Localization.Multiplatform;
using UnityEngine;

namespace JALDETO
{
	/// <summary>
	/// Layout of the main menu screen; Start creates its parts, Entered shows and Exited hides them.
	/// </summary>
	internal class MainMenuDefaultLayout : ILayout, IPlatformSelectable
	{
		#region Variables
		//Flames
		private GameObject[] Flames;
		internal ParticleRenderer[] FlamesRenderers;
		
		//layout variables
		private LayoutHandler layoutHandler;
		private GuiManager gui;
		private AssetDatabaseManager assetDBManager;
	
		//gui objects main menu
		private Image backGround; 
	
		/// <summary>
		/// Header buttons; MainMenuGuiSection hooks a press handler to each.
		/// </summary>
		private Button homeButton;
		private Button highScoreButton;
		private Button languageButton;
		private Button helpButton;
		private Image footballTitle;
		private Image danceTitle;
		private Button footballPlayButton;
		private Button footballPlayButtonBall;
		private Button dancePlayButton;
		private Button dancePlayButtonSign;
	
		/// <summary>
		/// High-score panel: one background and three text slots per game plus a shared back
		/// button, all shown or hidden together by MainMenuGuiSection.
		/// </summary>
		private Image footballHighScoreBackGround;
		private Image danceHighScoreBackGround;
		private Text footballHighScore1;
		private Text footballHighScore2;
		private Text footballHighScore3;
		private Text danceHighScore1;
		private Text danceHighScore2;
		private Text danceHighScore3;
		private Button highScoreBackButton;
		
		/// <summary>
		/// Set at the end of Start; the asset-database handler retextures only when it is true.
		/// </summary>
		private bool started;
		#endregion
		#region Constructors
		public MainMenuDefaultLayout()
		{

		}
		#endregion
		#region Properties
		
		/// <summary>
		/// Setter-only properties like this one can replace an element but do not expose it for
		/// reading.
		/// </summary>
		internal Image BackGround
		{
			set { backGround = value; }
		}
	
		internal Button HomeButton
		{
			get { return homeButton; }
			set { homeButton = value; }
		}
	
		internal Button HighScoreButton
		{
			get { return highScoreButton; }
			set { highScoreButton = value; }
		}
	
		internal Button LanguageButton
		{
			get { return languageButton; }
			set { languageButton = value; }
		}
	
		internal Button HelpButton
		{
			get { return helpButton; }
			set { helpButton = value; }
		}
	
		internal Image FootballTitle
		{
			set { footballTitle = value; }
		}
	
		internal Image DanceTitle
		{
			set { danceTitle = value; }
		}
	
		internal Button FootballPlayButton
		{
			get { return footballPlayButton; }
			set { footballPlayButton = value; }
		}
	
		internal Button FootballPlayButtonBall
		{
			set { footballPlayButtonBall = value; }
		}
	
		internal Button DancePlayButton
		{
			get { return dancePlayButton; }
			set { dancePlayButton = value; }
		}

		internal Button DancePlayButtonSign {
			set { dancePlayButtonSign = value; }
		}
	
		internal Image FootballHighScoreBackGround
		{
			get { return footballHighScoreBackGround; }
			set { footballHighScoreBackGround = value; }
		}
	
		internal Image DanceHighScoreBackGround
		{
			get { return danceHighScoreBackGround; }
			set { danceHighScoreBackGround = value; }
		}
	
		internal Text FootballHighScore1
		{
			get { return footballHighScore1; }
			set { footballHighScore1 = value;
			}
		}
	
		internal Text FootballHighScore2
		{
			get { return footballHighScore2; }
			set { footballHighScore2 = value;
			}
		}
	
		internal Text FootballHighScore3
		{
			get { return footballHighScore3; }
			set { footballHighScore3 = value;
			}
		}
	
		internal Text DanceHighScore1
		{
			get { return danceHighScore1; }
			set { danceHighScore1 = value;
			}
		}
	
		internal Text DanceHighScore2
		{
			get { return danceHighScore2; }
			set { danceHighScore2 = value;
			}
		}
	
		internal Text DanceHighScore3
		{
			get { return danceHighScore3; }
			set { danceHighScore3 = value;
			}
		}
	
		internal Button HighScoreBackButton
		{
			get { return highScoreBackButton; }
			set { highScoreBackButton = value; }
		}
	
	
		/// <summary>
		/// Records whether Start has already run.
		/// </summary>
		public bool Started
		{
			get { return started; }
			set { started = value; }
		}
		#endregion
		#region Functions
		public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager)
		{		
			this.gui = gui;
			this.assetDBManager = assetDBManager;
			// Subscribed before Start, so a change can arrive while the elements are still null;
			// the started check in the handler ignores it then.
			this.assetDBManager.AssetDatabaseChangedEvent += this.assetDBManager_AssetDatabaseChangedEvent;

			this.layoutHandler = new LayoutHandler();
			// Every element made in Start is added to this handler, so Entered, Exited and Destroy
			// reach all of them.
			this.layoutHandler.Initialize(gui, "MainMenuLayout");
		}

		/// <summary>
		/// Another language: every image takes its texture from the new asset database.
		/// </summary>
		private void assetDBManager_AssetDatabaseChangedEvent(AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
		{
			if (this.started)
				this.SetTextures(newAssetDatabase);
		}
	
		/// <summary>
		/// Creates the menu on a 1024 x 768 screen: the header buttons on top, the football area on the left and
		/// the dance area on the right, each with its high-score panel below. All start hidden.
		/// </summary>
		public void Start()
		{
			// Depth -98 keeps the background behind the -97 high-score panels and the -90 buttons,
			// titles and texts, following the bands in IGuiObject.Depth.
			backGround = this.CreateImage(new Rect(0, 0, Screen.width, Screen.height), -98);

			// Header buttons are 64 square with 20 px gaps: x = 20, 20 + 64 + 20 = 104, 104 + 84 =
			// 188; help sits at 1024 - 20 - 64 = 940.
			homeButton = this.CreateButton(new Rect(20, 20, 64, 64));
			highScoreButton = this.CreateButton(new Rect(104, 20, 64, 64));
			languageButton = this.CreateButton(new Rect(188, 20, 64, 64));
			helpButton = this.CreateButton(new Rect(940, 20, 64, 64));

			// The football column centres on x = 262 (112 + 300 / 2); the 200-wide play button
			// spans 152-352 and its 64-wide badge starts 10 px to the right at 362, with y 278 +
			// 32 = 310 matching the play button's centre 270 + 40.
			footballTitle = this.CreateImage(new Rect(112, 120, 300, 120), -90);
			footballPlayButton = this.CreateButton(new Rect(152, 270, 200, 80));
			footballPlayButtonBall = this.CreateButton(new Rect(362, 278, 64, 64));
			// Dance elements repeat the football ones shifted 500 px to the right.
			danceTitle = this.CreateImage(new Rect(612, 120, 300, 120), -90);
			dancePlayButton = this.CreateButton(new Rect(652, 270, 200, 80));
			dancePlayButtonSign = this.CreateButton(new Rect(862, 278, 64, 64));

			// Panels span y 390 to 660 at depth -97, so the -90 score texts at y 450, 525 and 600,
			// 75 px apart, are drawn on top of them.
			footballHighScoreBackGround = this.CreateImage(new Rect(112, 390, 300, 270), -97);
			footballHighScore1 = this.CreateText(new Vector2(262, 450));
			footballHighScore2 = this.CreateText(new Vector2(262, 525));
			footballHighScore3 = this.CreateText(new Vector2(262, 600));
			danceHighScoreBackGround = this.CreateImage(new Rect(612, 390, 300, 270), -97);
			danceHighScore1 = this.CreateText(new Vector2(762, 450));
			danceHighScore2 = this.CreateText(new Vector2(762, 525));
			danceHighScore3 = this.CreateText(new Vector2(762, 600));
			// Centred: 480 + 64 / 2 = 512, half of 1024.
			highScoreBackButton = this.CreateButton(new Rect(480, 680, 64, 64));

			// Runs after every element exists, because SetTextures touches each of them.
			this.SetTextures(this.assetDBManager.CurrentAssetDatabase);
			// Set last so the change handler cannot retexture a half-built menu.
			this.started = true;
		}

		private Image CreateImage(Rect rect, float depth)
		{
			Image image = new Image();
			image.Initialize(null, rect, GuiStateMachine.StateType.Disabled);
			image.Depth = depth;
			// Adding to layoutHandler is what makes the image follow the layout's Entered and
			// Exited.
			this.layoutHandler.AddChild(image);
			return image;
		}

		private Button CreateButton(Rect rect)
		{
			Button button = new Button();
			button.Initialize(null, rect, Button.CollisionType.Static, GuiStateMachine.StateType.Disabled);
			button.Depth = -90;
			this.layoutHandler.AddChild(button);
			return button;
		}

		private Text CreateText(Vector2 position)
		{
			Text text = new Text();
			// Slots start as "-", the same text MainMenuGuiSection.SetHighScores writes for a
			// missing score.
			text.Initialize(position, "-", GUIAssetManager.Instance.NumberFont, 1, GuiStateMachine.StateType.Disabled);
			text.Depth = -90;
			this.layoutHandler.AddChild(text);
			return text;
		}

		/// <summary>
		/// Gives every image and button its texture from the asset database of the current language.
		/// </summary>
		private void SetTextures(AssetDatabase db)
		{
			GuiManager.SetTexture(backGround, db.getTexture("BackGroundImage"));
			GuiManager.SetTexture(homeButton, db.getTexture("HomeButtonImage"));
			GuiManager.SetTexture(highScoreButton, db.getTexture("HighScoreImage"));
			GuiManager.SetTexture(languageButton, db.getTexture("ButtonImage"));
			GuiManager.SetTexture(helpButton, db.getTexture("HelpButtonImage"));
			GuiManager.SetTexture(footballTitle, db.getTexture("FootballImage"));
			// Both play buttons share the PLayButtonImage texture, and both high-score panels
			// share HighScoresImage; the score texts get no texture.
			GuiManager.SetTexture(footballPlayButton, db.getTexture("PLayButtonImage"));
			GuiManager.SetTexture(footballPlayButtonBall, db.getTexture("FootballPlayButtonBall"));
			GuiManager.SetTexture(danceTitle, db.getTexture("DanceImage"));
			GuiManager.SetTexture(dancePlayButton, db.getTexture("PLayButtonImage"));
			GuiManager.SetTexture(dancePlayButtonSign, db.getTexture("DancePlayButtonSign"));
			GuiManager.SetTexture(footballHighScoreBackGround, db.getTexture("HighScoresImage"));
			GuiManager.SetTexture(danceHighScoreBackGround, db.getTexture("HighScoresImage"));
			GuiManager.SetTexture(highScoreBackButton, db.getTexture("BackImage"));
		}
	
		/// <summary>
		/// Passing through to layoutHandler affects every element Start added to it.
		/// </summary>
		public void Entered()
		{
			this.layoutHandler.Entered();
		}
	
		public void Exited()
		{
			this.layoutHandler.Exited();
		}
	
		public void Destroy()
		{		
			this.layoutHandler.Destroy();
		}
	
		internal void SetFlamesVisibility(bool isVisible)
		{
		}

		#endregion

	}
}
