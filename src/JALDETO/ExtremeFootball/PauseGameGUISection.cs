using JALDETO.Gui.Utils;

using JALDETO.Localization;

using JALDETO.Gui;

using JALDETO.ExtremeFootball;

namespace JALDETO.ExtremeFootball
{
	using JALDETO.Gui.Multiplatform;
	/// <summary>
	/// Pause section; the events are declared but the empty handlers never raise them.
	/// </summary>
	internal class PauseGameGUISection : ISection
	{
		#region Variables

		private LayoutManager layoutManager;
		private GuiManager gui;

	/// <summary>
	/// Stays false because Initialize does nothing.
	/// </summary>
	private bool Initialized = false;

	#region Events

	public delegate void PauseGameButtonMessage();

	/// The back to game button has been pressed.
	public event PauseGameButtonMessage onBackButtonPressed;

	/// The back to main menu button has been pressed.
	public event PauseGameButtonMessage onMainMenuButtonPressed;

	/// The flip camera button has been pressed.
	public event PauseGameButtonMessage onFlipCameraButtonPressed;
	
	#endregion

	#endregion

	#region Constructors
	#endregion

	#region Functions
	public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager)
	{
	}
	private void InitializeLayoutManagers(GuiManager gui, AssetDatabaseManager assetDBManager)
	{
	}
	
	private void registerLayoutHandlers()
	{
	}


	
	private void FlipCamera_MousePressEvent(IInteractiveObject clickedObject)
	{
	}
	

	
	private void Back_MousePressEvent(IInteractiveObject clickedObject)
	{
	}
	

	private void MainMenu_MousePressEvent(IInteractiveObject clickedObject)
	{
	}
	
	


	
	private void layoutManager_LayoutChangedEvent(ILayout oldLayout, ILayout newLayout)
	{
	}
	
	
	
	public void Entered()
	{
	}

	public void Exited()
	{
	}
	#endregion

	}//class
}//namespace
