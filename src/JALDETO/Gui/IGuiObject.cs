using JALDETO.Gui.Utils;


namespace JALDETO.Gui {
	/// Base gui object.
	/// Defines an interface which needs to be implemented by all drawable gui objects.
	internal interface IGuiObject {
	
	/**
	 * @brief Render the debug.
	 * Debug function used for rendering the debug text.
	 * @return void
	 */
	void RenderDebugGui();
	
	/**
	 * @brief Update The Game.
	 * Update all objects.
	 * this should be done before drawing.
	 * @return void
	 */
	void Update();
	/**
	 * @brief Update.
	 * Update the game.
	 * Calls Update() which updates all gui systems and objects
	 * Before drawing.
	 * @return void
	 */
	void UpdateOnGUI();
	
	/**
	 * @brief Destroy all the gui objects.
	 * Destroying all the objects, used for debugging.
	 * @return void
	 */
	void Destroy();

	/// Applies the style of the state just entered (texture, rect, text settings).
	void ApplyStyle(Style style);

	/// Sets the style that the given state applies when it is entered.
	void SetStyle(GuiStateMachine.StateType state, Style style);
	
	/// Getter/Setter for Debug Text.
	/// Debug text is used to debug and see text in screen.
	/// @return the debug text
	string DebugText {get; set;}
	
	
	/// Getter/Setter for depth.
	/// The closer the value, the closer to the face the object will be.
	/// -98.f or -99.f is background
	/// -97.f or -96.f is in-between
	/// -90.f or -80.f is foreground
	/// Nearest plane and farst plane are determined by camera settings.
	float Depth 
	{
		// Smaller values are drawn farther back; the camera planes bound the range.
		get;
		set;
	}
	
	/// <summary>
	/// Read-only, so the toggler cannot be replaced through this interface.
	/// </summary>
	IGuiObjectToggler Toggler 
	{
		get;
	}
	
	/// Getter/Setter for the parent.
	/// The parent is used to attach it to another GuiObject.
	IGuiParent Parent
	{
		// Setting a parent attaches the object to another gui object.
		get;
		set;
	}
	
	/// Getter for the GameObject.
	/// In that way you can do stuff with the game object (localposition etc.) or just get info.
	UnityEngine.GameObject GuiObject
	{
		// Read-only handle to the underlying Unity object.
		get;
	}
		
	}
}
