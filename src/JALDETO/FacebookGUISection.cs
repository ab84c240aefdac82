using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
	/// <summary>
	/// Raises OnUpload, OnCancel or OnSave when the matching Facebook screen button is pressed.
	/// </summary>
	internal class FacebookGUISection : ISection
	{
		public delegate void FacebookButtonMessage();

		public event FacebookButtonMessage OnUpload;
		public event FacebookButtonMessage OnCancel;
		public event FacebookButtonMessage OnSave;

		LayoutManager	layoutManager;
		GuiManager		gui;
		/// <summary>
		/// Set once Initialize has run, so repeated setup can be told apart.
		/// </summary>
		bool			Initialized = false;


		public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager)
		{	
		}

		private void InitializeLayoutManagers(GuiManager gui, AssetDatabaseManager assetDBManager)
		{	
		}

		private void registerLayoutHandlers()
		{	
		}

		void HandleCurrentLayoutUploadMousePressEvent(IInteractiveObject clickedObject)
		{	
		}

		void HandleCurrentLayoutCancelMousePressEvent(IInteractiveObject clickedObject)
		{	
		}

		void HandleCurrentLayoutSaveMousePressEvent(IInteractiveObject clickedObject)
		{	
		}

		/// <summary>
		/// Rewires the button handlers when the active layout changes.
		/// </summary>
		void layoutManager_LayoutChangedEvent(ILayout oldLayout, ILayout newLayout)
        {
		}

		public void Entered()
		{		
		}

		public void Exited()
		{		
		}
	}
}
