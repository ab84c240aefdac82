/*
 * Builds a LayoutManager around one HelpDefaultLayout, registers it with the GuiManager, hooks the
 * layout's buttons, and forwards Entered and Exited to the manager; a later layout change hooks
 * the new layout's buttons once Initialize has finished.
 */
using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
	/// <summary>
	/// Forwards the Back and Video button presses of the help layout as the OnBack and OnVideo
	/// events.
	/// </summary>
	internal class HelpGUISection : ISection
	{
		public delegate void HelpButtonMessage();

		public event HelpButtonMessage OnBack;
		public event HelpButtonMessage OnVideo;
		LayoutManager	layoutManager;		
		GuiManager gui;
		/// <summary>
		/// Set only after Initialize has hooked the buttons, so a layout change while building does
		/// not hook them twice.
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

			HelpDefaultLayout layout = new HelpDefaultLayout();
			layout.Initialize(gui, assetDBManager);
			layoutManager.Initialize(layout);
			gui.AddLayoutManager(layoutManager);
		}

		private void registerLayoutHandlers()
		{	
			// Throws InvalidCastException if the current layout is not a HelpDefaultLayout.
			HelpDefaultLayout layout = (HelpDefaultLayout)layoutManager.CurrentLayout;
			layout.Back.MousePressEvent += Back_MousePressEvent;
			layout.Video.MousePressEvent += Video_MousePressEvent;
		}

		void Back_MousePressEvent(IInteractiveObject clickedObject)
		{	
			// Without a subscriber the press does nothing.
			if (OnBack != null)
				OnBack();
		}

		void Video_MousePressEvent(IInteractiveObject clickedObject)
		{	
			if (OnVideo != null)
				OnVideo();
		}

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
