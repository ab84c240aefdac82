/*
 * Builds the pause screen's background and three buttons and keeps them textured from the current
 * asset database. Initialize must run before Start, since Start adds every element to the
 * LayoutHandler that Initialize creates and reads the manager it stores. The started flag links
 * the two paths: an asset-database change retextures only once Start has built the elements. The
 * public properties only assign; readers such as PauseGameGUISection go through the explicit
 * IPauseLayout members to hook the buttons.
 */
using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;
using JALDETO.Gui.Utils;
using JALDETO.Localization.Multiplatform;

namespace JALDETO.ExtremeFootball
{
	/// <summary>
	/// Pause screen layout.
	/// </summary>
	internal class PauseGameDefaultLayout : ILayout, IPlatformSelectable , IPauseLayout
	{
		#region Variables
		//layout variables
		private LayoutHandler layoutHandler;
		private GuiManager gui;
		private AssetDatabaseManager assetDBManager;
		//gui objects start menu

		private Button back;
		private Button flipCamera;
		private Button mainMenu;
		private Image background;
		/// <summary>
		/// False until Start has created the elements; without it a language change would call
		/// SetTextures on null fields.
		/// </summary>
		private bool started;
		#endregion
		#region Constructors
		public PauseGameDefaultLayout()
		{

		}
		#endregion
		#region Properties

		/// <summary>
		/// Setter-only; the explicit IPauseLayout.Back further down reads and writes the same
		/// field.
		/// </summary>
		public Button Back
		{
			set { back = value;
			}
		}

		public Button FlipCamera
		{
			set { flipCamera = value;
			}
		}

		public Button MainMenu
		{
			set { mainMenu = value;
			}
		}

		public Image bg
		{
			set { background = value;
			}
		}

		/// <summary>
		/// Explicit implementation, reachable only through an IPauseLayout reference such as the
		/// one PauseGameGUISection casts to.
		/// </summary>
		Button IPauseLayout.Back
		{
			get { return back; }
			set { back = value; }
		}

		Button IPauseLayout.FlipCamera
		{
			get { return flipCamera; }
			set { flipCamera = value; }
		}

		Button IPauseLayout.MainMenu
		{
			get { return mainMenu; }
			set { mainMenu = value; }
		}

		Image IPauseLayout.bg
		{
			get { return background; }
			set { background = value; }
		}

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
			// Subscribed before any element exists; the started check in the handler covers
			// changes that arrive before Start.
			this.assetDBManager.AssetDatabaseChangedEvent += this.assetDBManager_AssetDatabaseChangedEvent;

			this.layoutHandler = new LayoutHandler();
			// Start adds every element to this handler, so Entered, Exited and Destroy below act
			// on all of them at once.
			this.layoutHandler.Initialize(gui, "PauseGameLayout");
		}

		/// <summary>
		/// Another language: the background and buttons take their images from the new asset database.
		/// </summary>
		private void assetDBManager_AssetDatabaseChangedEvent(AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
		{
			if (this.started)
				this.SetTextures(newAssetDatabase);
		}

		private void SetTextures(AssetDatabase db)
		{
			// Each element gets the texture stored under its key in db, so all four must already
			// exist when this runs.
			GuiManager.SetTexture(background, db.getTexture("PauseBackGround"));
			GuiManager.SetTexture(back, db.getTexture("PauseGameBackButton"));
			GuiManager.SetTexture(flipCamera, db.getTexture("PauseGameFlipCameraButton"));
			GuiManager.SetTexture(mainMenu, db.getTexture("PauseGameMainMenuButton"));
		}
	
		/// <summary>
		/// Creates the pause screen on a 1024 x 768 screen: the background over the whole screen and the back, flip
		/// camera and main menu buttons one under the other in the middle. All start hidden.
		/// </summary>
		public void Start()
		{
			background = new Image();
			// Sized from Screen.width and Screen.height when Start runs, unlike the buttons, whose
			// rects are fixed.
			background.Initialize(null, new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), GuiStateMachine.StateType.Disabled);
			// Depth -98 is the background band from IGuiObject.Depth, behind the buttons at -90.
			background.Depth = -98;
			layoutHandler.AddChild(background);

			// Fixed rects: x = (1024 - 300) / 2 = 362 centres each 300-wide button, and each row
			// starts 110 below the previous one (80 tall plus a 30 gap: 234, 344, 454).
			back = this.CreateButton(new UnityEngine.Rect(362, 234, 300, 80));
			flipCamera = this.CreateButton(new UnityEngine.Rect(362, 344, 300, 80));
			mainMenu = this.CreateButton(new UnityEngine.Rect(362, 454, 300, 80));

			// Runs only after all four elements exist; later language changes repeat it through
			// the event handler.
			this.SetTextures(this.assetDBManager.CurrentAssetDatabase);
			// Set last so the change handler never retextures a half-built layout.
			this.started = true;
		}

		private Button CreateButton(UnityEngine.Rect rect)
		{
			Button button = new Button();
			button.Initialize(null, rect, Button.CollisionType.Static, GuiStateMachine.StateType.Disabled);
			// All three buttons share depth -90, in front of the -98 background.
			button.Depth = -90;
			layoutHandler.AddChild(button);
			return button;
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


		#endregion

	}
}
