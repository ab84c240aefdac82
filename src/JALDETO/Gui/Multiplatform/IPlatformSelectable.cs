namespace JALDETO.Gui.Multiplatform
{
  /// <summary>
  /// Marks an object (a layout or an asset database) that a PlatformSelector can hold and select
  /// for a platform and a language.
  /// </summary>
  interface IPlatformSelectable
  {
  }
}
