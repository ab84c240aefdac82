namespace JALDETO.Gui.Multiplatform
{
  /// <summary>
  /// ISections are the primary switchable objects to visualize especially
  /// major app view changes three levels down.
  /// 
  /// At level 2 exist the operational modes of an app - like a media player
  /// app containing sections like "search", "library", "player", "playlists".
  /// At level 3 exist sections like "tag", "search results" or "shuffle" which
  /// are local to each app mode.
  /// 
  /// These sections are the atomic building blocks of those sections, so 
  /// shuffle would probably consist of the player layout and some logic 
  /// attached to it.
  /// 
  /// The reason to have a section is that every app mode (level 2) just has to
  /// switch it's section when a new subsection (level 3) is activated.
  /// </summary>
  interface ISection
  {
    #region Public Interface
    /// <summary>
    /// Called when an app mode switches to this section, and Exited when it switches away, so each
    /// mode only has to swap its current section.
    /// </summary>
    void Entered();
    void Exited();
    #endregion
  }
}
