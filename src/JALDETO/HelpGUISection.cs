using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
	/// <summary>
	/// Forwards the Back and Video button presses of the help layout as the Onback and OnVideo
	/// events.
	/// </summary>
	internal class HelpGUISection : ISection
	{
		public delegate void HelpButtonMessage();

		public event HelpButtonMessage Onback;
		public event HelpButtonMessage OnVideo;
		LayoutManager	layoutManager;		
		GuiManager gui;
		/// <summary>
		/// Set once Initialize has run.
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

		void Back_MousePressEvent(IInteractiveObject clickedObject)
		{	
		}

		void Video_MousePressEvent(IInteractiveObject clickedObject)
		{	
		}

		/// <summary>
		/// Rewires button handlers when the active layout changes.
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
