using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;
using JALDETO.Gui.Utils;
using JALDETO.Localization.Multiplatform;

namespace JALDETO.ExtremeFootball
{
	/// <summary>
	/// Pause screen layout; the file name differs from the class name.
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
		private bool started;
		#endregion
		#region Constructors
		public PauseGameDefaultLayout()
		{

		}
		#endregion
		#region Properties

		/// <summary>
		/// Public write-only setters and explicit IPauseLayout properties share the same fields, so
		/// a value set either way is visible through the interface.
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
		/// Only reachable through an IPauseLayout reference, since it is an explicit interface
		/// member.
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


		#endregion

	}
}
