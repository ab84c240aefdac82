using UnityEngine;

namespace JALDETO.Gui
{
  /// <summary>
  /// Interface used to control mouse over events automatically. Implemented by 
  /// StandardMouseOverController.
  /// </summary>
  interface IMouseOverController
  {
    #region Events
    /// <summary>
    /// Manages a list of event subscribers. Collects and passes responses to
    /// process them.
    /// </summary>
    event GuiManager.InteractiveObjectHandler MouseUpEvent;
    /// <summary>
    /// These events come in addition to the mouse up event declared above.
    /// </summary>
    event GuiManager.InteractiveObjectHandler MouseDownEvent;
    event GuiManager.InteractiveObjectHandler MousePressEvent;
    event GuiManager.InteractiveObjectHandler MouseOverEvent;
    event GuiManager.InteractiveObjectHandler MouseLeaveEvent;
    #endregion

    #region Properties
    /// <summary>
    /// State transition time properties.
    /// </summary>
    float MouseEnterTransitionTime { get; set; }
    /// <summary>
    /// Each time applies to the state change triggered by the matching mouse call below.
    /// </summary>
    float MouseLeaveTransitionTime { get; set; }
    float MouseDownTransitionTime { get; set; }
    float MouseUpTransitionTime { get; set; }
    bool IsMouseOver { get; }
    bool IsInputHandlingActive { get; set; }
    #endregion
    
    #region Public Interface
    /// <summary>
    /// Clears any mouse handling state held by the controller.
    /// </summary>
    void ResetMouseHandling();
    void MouseEnter();
    void MouseLeave();
    void MouseDown();
    /// <summary>
    /// The flag separates a release over the object from one outside it.
    /// </summary>
    void MouseUp(bool isMouseOver);
    #endregion
  }
}
