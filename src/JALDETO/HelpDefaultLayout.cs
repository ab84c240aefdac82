/*
 * Builds the help screen: a full-screen help image with Back and Video buttons. Initialize must
 * come first, creating the LayoutHandler that Start fills and storing the asset database manager
 * whose current database textures the elements at the end of Start; after that, each database
 * change textures them again. HelpGUISection reads Back and Video to hook their presses, and
 * Entered, Exited and Destroy pass to the handler.
 */
using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
	internal class HelpDefaultLayout : ILayout, JALDETO.Gui.Multiplatform.IPlatformSelectable
	{
		//========================================================================================================================================================
		// Members
		internal LayoutHandler layoutHandler = null;
		protected GuiManager gui = null;
		protected AssetDatabaseManager assetDBManager = null;
		
		//========================================================================================================================================================
		// GUI Elements
		Image Image_HelpImage = null;
		Button Button_Back = null;
		Button Button_Video = null;
		bool canUpload;
		bool started;
		
		/// <summary>
		/// Write-only; only the buttons can be read back.
		/// </summary>
		internal Image HelpImage
		{
			set { Image_HelpImage = value; }
		}
		
		internal Button Back
		{
			get { return Button_Back; }
			set { Button_Back = value; }
		}
		
		internal Button Video
		{
			get { return Button_Video; }
			set { Button_Video = value; }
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
			this.layoutHandler.Initialize(gui, "HelpLayout");
		}
		
		void assetDBManager_AssetDatabaseChangedEvent (AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
        {
			// Skipped until Start has created the elements.
			if (this.started)
				this.SetTextures(newAssetDatabase);
		}

		/// <summary>
		/// The help image of the current language, as the asset database gives it.
		/// </summary>
		void SetTextures(AssetDatabase db)
		{
			// Besides the help image, both buttons take their textures here too.
			GuiManager.SetTexture(Image_HelpImage, db.getTexture("ToturialImage"));
			GuiManager.SetTexture(Button_Back, db.getTexture("BackImage"));
			GuiManager.SetTexture(Button_Video, db.getTexture("VideoButtonImage"));
		}
		
		//========================================================================================================================================================
		// ILayout Methods
		/// <summary>
		/// Creates the help screen on a 1024 x 768 screen: the help image over the whole screen, Back in the lower
		/// left corner and Video in the lower right one. All start hidden.
		/// </summary>
		public void Start()
		{	
			Image_HelpImage = new Image();
			// Uses the actual screen size, while the buttons use fixed 1024 x 768 positions.
			Image_HelpImage.Initialize(null, new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), GuiStateMachine.StateType.Disabled);
			Image_HelpImage.Depth = -98;
			layoutHandler.AddChild(Image_HelpImage);

			Button_Back = new Button();
			// Back spans 20 to 84 across and 684 to 748 down, 20 from the left and bottom edges of
			// 1024 x 768; Video mirrors it at 940 to 1004.
			Button_Back.Initialize(null, new UnityEngine.Rect(20, 684, 64, 64), Button.CollisionType.Static, GuiStateMachine.StateType.Disabled);
			Button_Back.Depth = -90;
			layoutHandler.AddChild(Button_Back);

			Button_Video = new Button();
			Button_Video.Initialize(null, new UnityEngine.Rect(940, 684, 64, 64), Button.CollisionType.Static, GuiStateMachine.StateType.Disabled);
			Button_Video.Depth = -90;
			layoutHandler.AddChild(Button_Video);

			SetTextures(assetDBManager.CurrentAssetDatabase);
			// Set last, so the change handler never runs before the elements exist.
			started = true;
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
}
