/*
 * Builds the photo-share screen: a full-screen frame, the captured screenshot in its middle and
 * Upload and Cancel buttons. Initialize must run before Start, since Start adds to the
 * LayoutHandler it creates and reads the asset database manager it stores. Textures come from the
 * current asset database at the end of Start and again on every database change once started;
 * Entered loads the latest screenshot texture each time the screen is shown. FacebookGUISection
 * reads Upload and Cancel to hook their presses.
 */
using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
	internal class FacebookDefaultLayout : ILayout, JALDETO.Gui.Multiplatform.IPlatformSelectable
	{
		//========================================================================================================================================================
		// Members
		internal LayoutHandler layoutHandler = null;
		protected GuiManager gui = null;
		protected AssetDatabaseManager assetDBManager = null;
		
		//========================================================================================================================================================
		// GUI Elements
		Image Image_Frame = null;
		Image Image_CapturedImage = null;
		Button Button_Upload = null;
		Button Button_Cancel = null;
		private bool canUpload;
		private bool started;
		
		/// <summary>
		/// Write-only, like CapturedImage; of the elements, only the buttons can be read back.
		/// </summary>
		internal Image Frame
		{
			set
			{
				this.Image_Frame = value;
			}
		}
		
		internal Image CapturedImage
		{
			set
			{
				this.Image_CapturedImage = value;
			}
		}

		internal Button Upload
		{
			get
			{
				return this.Button_Upload;
			}
			set
			{
				this.Button_Upload = value;
			}
		}

		internal Button Cancel
		{
			get
			{
				return this.Button_Cancel;
			}
			set
			{
				this.Button_Cancel = value;
			}
		}
		
		public bool Started
		{
			get
			{
				return this.started;
			}
			set
			{
				this.started = value;
			}
		}
		
		//========================================================================================================================================================
		// IPlatformSelectable Methods
		public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager)
		{	
			this.gui = gui;
			this.assetDBManager = assetDBManager;
			this.assetDBManager.AssetDatabaseChangedEvent += this.assetDBManager_AssetDatabaseChangedEvent;

			this.layoutHandler = new LayoutHandler();
			this.layoutHandler.Initialize(gui, "FacebookLayout");
		}
		
		void assetDBManager_AssetDatabaseChangedEvent (AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
        {
			// Before Start the elements are null, so a database change is skipped.
			if (this.started)
				this.SetTextures(newAssetDatabase);
		}

		/// <summary>
		/// The frame of the current language and the two buttons, as the asset database gives them.
		/// </summary>
		void SetTextures(AssetDatabase db)
		{
			GuiManager.SetTexture(this.Image_Frame, db.getTexture("ShareOnFaceBook"));
			GuiManager.SetTexture(this.Button_Upload, db.getTexture("FacebookUploadButton"));
			GuiManager.SetTexture(this.Button_Cancel, db.getTexture("FacebookCancelButton"));
		}
		
		//========================================================================================================================================================
		// ILayout Methods
		/// <summary>
		/// Creates the share screen on a 1024 x 768 screen: the frame over the whole screen, the captured image in its
		/// middle, Upload and Cancel below it. All start hidden.
		/// </summary>
		public virtual void Start()
		{	
			this.Image_Frame = new Image();
			this.Image_Frame.Initialize(null, new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), GuiStateMachine.StateType.Disabled);
			this.Image_Frame.Depth = -98;
			this.layoutHandler.AddChild(this.Image_Frame);

			this.Image_CapturedImage = new Image();
			// 576 x 432 is 4:3; the rect's middle is (224 + 288, 120 + 216) = (512, 336).
			this.Image_CapturedImage.Initialize(null, new UnityEngine.Rect(224, 120, 576, 432), GuiStateMachine.StateType.Disabled);
			this.Image_CapturedImage.Depth = -97;
			this.layoutHandler.AddChild(this.Image_CapturedImage);

			this.Button_Upload = new Button();
			// Upload spans x 322 to 502 and Cancel 522 to 702: a 20 gap, with the pair centered on
			// 512.
			this.Button_Upload.Initialize(null, new UnityEngine.Rect(322, 600, 180, 80), Button.CollisionType.Static, GuiStateMachine.StateType.Disabled);
			this.Button_Upload.Depth = -90;
			this.layoutHandler.AddChild(this.Button_Upload);

			this.Button_Cancel = new Button();
			this.Button_Cancel.Initialize(null, new UnityEngine.Rect(522, 600, 180, 80), Button.CollisionType.Static, GuiStateMachine.StateType.Disabled);
			this.Button_Cancel.Depth = -90;
			this.layoutHandler.AddChild(this.Button_Cancel);

			this.SetTextures(this.assetDBManager.CurrentAssetDatabase);
			this.started = true;
		}
		
		/// <summary>
		/// Shows the screen with the last screenshot taken.
		/// </summary>
		public void Entered()
		{	
			// Screenshot.Instance makes its texture in its constructor, so this is never null; it
			// holds whatever TakeScreenShot last read into it, and is set before the handler shows
			// the screen.
			GuiManager.SetTexture(this.Image_CapturedImage, Screenshot.Instance.Texture);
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
	}
}
