using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
	/// <summary>
	/// Facebook share screen layout. It holds a frame, the captured image, and the Upload and
	/// Cancel buttons.
	/// </summary>
	internal class FacebookDefaultLayout : ILayout, JALDETO.Gui.Multiplatform.IPlatformSelectable
	{
		//========================================================================================================================================================
		// Members
		internal LayoutHandler layoutHandler = null;
		/// <summary>
		/// The GUI and asset database are handed over in Initialize and kept for later use.
		/// </summary>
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
		/// Setters let the layout handler assign GUI elements after they are created.
		/// </summary>
		internal Image Frame
		{
			set
			{
			}
		}
		
		internal Image CapturedImage
		{
			set
			{
			}
		}

		internal Button Upload
		{
			set
			{
			}
		}

		internal Button Cancel
		{
			set
			{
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
		}
		
		/// <summary>
		/// Handles a switch of asset database, for example between language bundles.
		/// </summary>
		void assetDBManager_AssetDatabaseChangedEvent (AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
        {
		}
		
		//========================================================================================================================================================
		// ILayout Methods
		public virtual void Start()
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
}
