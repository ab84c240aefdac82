/*
 * Delegate signature for handlers receiving the old and new platform-selectable objects.
 */
namespace JALDETO.Gui.Multiplatform
{
  internal delegate void PlatformSelectableChangedHandler(IPlatformSelectable oldPlatformSelectable,
							IPlatformSelectable newPlatformSelectable);
}
