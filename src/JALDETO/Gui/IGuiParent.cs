using UnityEngine;

namespace JALDETO.Gui
{
  /// <summary>
  /// Interface for any object managing other user interface objects.
  /// </summary>
  interface IGuiParent
  {
    #region Public Interface
    /// <summary>
    /// The methods are called from the respective methods on a child object.
    /// Further add and remove "volunteering" calls are propagated to parents
    /// until someone acknowledges. An object should not need a parent to
    /// handle all of it's own parent events.
    /// </summary>
    void AddChild(IGuiObject child);
    /// <summary>
    /// A child not handled here is passed on to further parents, as for add.
    /// </summary>
    void RemoveChild(IGuiObject child);
    #endregion

    #region Properties
    /// <summary>
    /// Exposes the Unity object that holds the children.
    /// </summary>
    GameObject GuiObject { get; }
    #endregion
  }
}
