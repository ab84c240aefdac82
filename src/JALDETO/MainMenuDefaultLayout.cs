using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;
using JALDETO.Gui.Utils;
using JALDETO.Localization.Multiplatform;
using UnityEngine;

namespace JALDETO
{
	/// <summary>
	/// Layout of the main menu screen; its parts are assigned through write-only properties and the
	/// lifecycle methods have empty bodies.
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
		/// Buttons of the menu header and the two play areas; each play area has a main button plus
		/// a decorative second one.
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
		/// Three text slots per game hold the top three high scores.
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
		
		private bool started;
		#endregion
		#region Constructors
		public MainMenuDefaultLayout()
		{

		}
		#endregion
		#region Properties
		
		internal Image BackGround
		{
			set { backGround = value; }
		}
	
		internal Button HomeButton
		{
			set { homeButton = value; }
		}
	
		internal Button HighScoreButton
		{
			set { highScoreButton = value; }
		}
	
		internal Button LanguageButton
		{
			set { languageButton = value; }
		}
	
		internal Button HelpButton
		{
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
			set { footballPlayButton = value; }
		}
	
		internal Button FootballPlayButtonBall
		{
			set { footballPlayButtonBall = value; }
		}
	
		internal Button DancePlayButton
		{
			set { dancePlayButton = value; }
		}

		internal Button DancePlayButtonSign {
			set { dancePlayButtonSign = value; }
		}
	
		internal Image FootballHighScoreBackGround
		{
			set { footballHighScoreBackGround = value; }
		}
	
		internal Image DanceHighScoreBackGround
		{
			set { danceHighScoreBackGround = value; }
		}
	
		internal Text FootballHighScore1
		{
			set { footballHighScore1 = value;
			}
		}
	
		internal Text FootballHighScore2
		{
			set { footballHighScore2 = value;
			}
		}
	
		internal Text FootballHighScore3
		{
			set { footballHighScore3 = value;
			}
		}
	
		internal Text DanceHighScore1
		{
			set { danceHighScore1 = value;
			}
		}
	
		internal Text DanceHighScore2
		{
			set { danceHighScore2 = value;
			}
		}
	
		internal Text DanceHighScore3
		{
			set { danceHighScore3 = value;
			}
		}
	
		internal Button HighScoreBackButton
		{
			set { highScoreBackButton = value; }
		}
	
	
		/// <summary>
		/// Write-only, so the started state can be set from outside this class but not read back.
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
		}

		private void assetDBManager_AssetDatabaseChangedEvent(AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
		{
			// This function is not implemented
		}
	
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
	
		/// <summary>
		/// Empty body, so calling it has no effect on the flames.
		/// </summary>
		internal void SetFlamesVisibility(bool isVisible)
		{
		}

		#endregion

	}
}
