namespace JALDETO.Gui.Multiplatform
{
  /// <summary>
  /// ILayouts manage a part of the user interface that's usually only visible
  /// when specifically activated. Read a specific implementation for further
  /// explanation.
  /// </summary>
  interface ILayout : IPlatformSelectable
  {
    #region Public Interface
    /// <summary>
    /// The Started flag records whether Start has already run.
    /// </summary>
    void Start();
    void Entered();
    void Exited();
    /// <summary>
    /// Destroy ends the layout for good, unlike Exited.
    /// </summary>
    void Destroy();
    #endregion

    #region Properties
    bool Started { get; set; }
    #endregion
  }
}
