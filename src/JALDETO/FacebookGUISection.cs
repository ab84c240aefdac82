/*
 * Puts one FacebookDefaultLayout under a LayoutManager registered with the GuiManager, then turns
 * the layout's Upload and Cancel presses into the OnUpload and OnCancel events; Entered and Exited
 * pass to the manager.
 */
using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
	internal class FacebookGUISection : ISection
	{
		public delegate void FacebookButtonMessage();

		public event FacebookButtonMessage OnUpload;
		public event FacebookButtonMessage OnCancel;
		public event FacebookButtonMessage OnSave;

		LayoutManager	layoutManager;
		GuiManager		gui;
		/// <summary>
		/// Keeps a layout change during Initialize from hooking the buttons; Initialize hooks them
		/// itself, then sets this.
		/// </summary>
		bool			Initialized = false;


		public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager)
		{	
			this.gui = gui;
			InitializeLayoutManagers(gui, assetDBManager);
			registerLayoutHandlers();
			Initialized = true;
		}

		private void InitializeLayoutManagers(GuiManager gui, AssetDatabaseManager assetDBManager)
		{	
			layoutManager = new LayoutManager();
			layoutManager.LayoutChangedEvent += layoutManager_LayoutChangedEvent;

			FacebookDefaultLayout layout = new FacebookDefaultLayout();
			layout.Initialize(gui, assetDBManager);
			layoutManager.Initialize(layout);
			gui.AddLayoutManager(layoutManager);
		}

		private void registerLayoutHandlers()
		{	
			// The current layout must be a FacebookDefaultLayout, or this cast throws
			// InvalidCastException.
			FacebookDefaultLayout layout = (FacebookDefaultLayout)layoutManager.CurrentLayout;
			layout.Upload.MousePressEvent += HandleCurrentLayoutUploadMousePressEvent;
			layout.Cancel.MousePressEvent += HandleCurrentLayoutCancelMousePressEvent;
		}

		void HandleCurrentLayoutUploadMousePressEvent(IInteractiveObject clickedObject)
		{	
			// With no subscriber the press is dropped.
			if (OnUpload != null)
				OnUpload();
		}

		void HandleCurrentLayoutCancelMousePressEvent(IInteractiveObject clickedObject)
		{	
			if (OnCancel != null)
				OnCancel();
		}

		void HandleCurrentLayoutSaveMousePressEvent(IInteractiveObject clickedObject)
		{	
			if (OnSave != null)
				OnSave();
		}

		/// <summary>
		/// Hooks the new current layout's buttons; hooks on the old layout are left in place.
		/// </summary>
		void layoutManager_LayoutChangedEvent(ILayout oldLayout, ILayout newLayout)
        {
			if (Initialized)
				registerLayoutHandlers();
		}

		public void Entered()
		{		
			layoutManager.Entered();
		}

		public void Exited()
		{		
			layoutManager.Exited();
		}
	}
}
