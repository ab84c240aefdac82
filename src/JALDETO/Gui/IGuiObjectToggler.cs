using UnityEngine;

namespace JALDETO.Gui
{
  /// <summary>
  /// Interface intended to encapsulate functionality for animating an object's
  /// transition in or out of view via code.
  /// </summary>
  interface IGuiObjectToggler
  {
    #region Properties
    /// <summary>
    /// Time for the transition into view, and below, out of view.
    /// </summary>
    float EnableTransitionTime { get; set; }
    float DisableTransitionTime { get; set; }
    /// <summary>
    /// Setting this starts the matching transition.
    /// </summary>
    bool IsEnabled { get; set; }
    #endregion
  }
}
