using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
	/// <summary>
	/// Help screen layout with a help image and Back and Video buttons.
	/// </summary>
	internal class HelpDefaultLayout : ILayout, JALDETO.Gui.Multiplatform.IPlatformSelectable
	{
		//========================================================================================================================================================
		// Members
		internal LayoutHandler layoutHandler = null;
		/// <summary>
		/// The GUI and asset database are handed over in Initialize.
		/// </summary>
		protected GuiManager gui = null;
		protected AssetDatabaseManager assetDBManager = null;
		
		//========================================================================================================================================================
		// GUI Elements
		Image Image_HelpImage = null;
		Button Button_Back = null;
		Button Button_Video = null;
		bool canUpload;
		bool started;
		
		internal Image HelpImage
		{
			set
			{
			}
		}
		
		internal Button Back
		{
			set
			{
			}
		}
		
		internal Button Video
		{
			set
			{
			}
		}

		public bool Started {get{return started;} set{started = value;}}
		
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
}
