using UnityEngine;

namespace JALDETO.Gui
{
  /// <summary>
  /// Implement this interface for user interface objects that need only a 
  /// state machine. However, if state transition times are to be used this
  /// should be implemented on a child object instead (i.e. sprites). In that
  /// case make sure to handle input in the child and pass up information to
  /// the parent.
  /// 
  /// See GuiHandler(BasicButton/BasicSlider/SpriteInteractiveObject).
  /// </summary>
  interface IInteractiveObject
  {
    #region Events
    /// <summary>
    /// Raised by the implementer so that a parent can react to input handled in a child, as the
    /// type summary requires for timed transitions.
    /// </summary>
    event GuiManager.InteractiveObjectHandler MouseUpEvent;
    event GuiManager.InteractiveObjectHandler MouseDownEvent;
    #endregion

    #region Event Dispatch

    /// <summary>
    /// The flag lets the implementer tell a release over the object from one after the pointer left
    /// it.
    /// </summary>
    void MouseUp(bool isMouseOver);
    void MouseEnter();
    void MouseLeave();
    void MouseDown();
    #endregion

    #region Properties
    GameObject CollisionObject { get; }
    bool IsInputHandlingActive { set; }
    IGuiObjectToggler Toggler { get; }
    IMouseOverController MouseController { get; }
    #endregion

    #region Public Interface
    /// <summary>
    /// The new state is reached after the given time rather than at once.
    /// </summary>
    void TimedStateSwitch(GuiStateMachine.StateType newState, float time);
    int GetInstanceID();
    #endregion
  }
}
