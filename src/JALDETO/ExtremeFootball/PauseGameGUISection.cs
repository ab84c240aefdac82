/*
 * Wraps the pause layout in a LayoutManager and forwards its button presses. Initialize builds the
 * manager around a PauseGameDefaultLayout, registers it with the GuiManager and then hooks the
 * three buttons. When the manager switches layouts, the new one is hooked again, but only after
 * Initialize has finished.
 */
using JALDETO.Gui.Utils;

using JALDETO.Localization;

using JALDETO.Gui;

using JALDETO.ExtremeFootball;

namespace JALDETO.ExtremeFootball
{
	using JALDETO.Gui.Multiplatform;
	/// <summary>
	/// Pause section that exposes the back, main menu and flip camera presses of its layout as events.
	/// </summary>
	internal class PauseGameGUISection : ISection
	{
		#region Variables

		private LayoutManager layoutManager;
		private GuiManager gui;

	/// <summary>
	/// Stays false until the buttons are first hooked, so a layout change raised during setup does
	/// not hook them a second time.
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
		this.gui = gui;
		// Must come before registerLayoutHandlers, which reads layoutManager.CurrentLayout.
		this.InitializeLayoutManagers(gui, assetDBManager);
		this.registerLayoutHandlers();
		this.Initialized = true;
	}
	private void InitializeLayoutManagers(GuiManager gui, AssetDatabaseManager assetDBManager)
	{
		this.layoutManager = new LayoutManager();
		this.layoutManager.LayoutChangedEvent += this.layoutManager_LayoutChangedEvent;

		PauseGameDefaultLayout layout = new PauseGameDefaultLayout();
		layout.Initialize(gui, assetDBManager);
		this.layoutManager.Initialize(layout);
		gui.AddLayoutManager(this.layoutManager);
	}
	
	private void registerLayoutHandlers()
	{
		// The cast throws InvalidCastException unless the current layout implements IPauseLayout;
		// Back and the other buttons stay null until that layout's Start has run.
		IPauseLayout layout = (IPauseLayout)this.layoutManager.CurrentLayout;
		layout.Back.MousePressEvent += this.Back_MousePressEvent;
		layout.FlipCamera.MousePressEvent += this.FlipCamera_MousePressEvent;
		layout.MainMenu.MousePressEvent += this.MainMenu_MousePressEvent;
	}


	
	private void FlipCamera_MousePressEvent(IInteractiveObject clickedObject)
	{
		// Raising an event with no subscribers would throw, hence the null check.
		if (this.onFlipCameraButtonPressed != null)
			this.onFlipCameraButtonPressed();
	}
	

	
	private void Back_MousePressEvent(IInteractiveObject clickedObject)
	{
		if (this.onBackButtonPressed != null)
			this.onBackButtonPressed();
	}
	

	private void MainMenu_MousePressEvent(IInteractiveObject clickedObject)
	{
		if (this.onMainMenuButtonPressed != null)
			this.onMainMenuButtonPressed();
	}
	
	


	
	/// <summary>
	/// Hooks the buttons of the newly current layout; handlers on the old layout stay attached.
	/// </summary>
	private void layoutManager_LayoutChangedEvent(ILayout oldLayout, ILayout newLayout)
	{
		if (this.Initialized)
			this.registerLayoutHandlers();
	}
	
	
	
	public void Entered()
	{
		this.layoutManager.Entered();
	}

	public void Exited()
	{
		this.layoutManager.Exited();
	}
	#endregion

	}//class
}//namespace
