/*
 * Delegate signature for handlers receiving the previous layout and its replacement.
 */
namespace JALDETO.Gui.Multiplatform
{
  internal delegate void LayoutChangedHandler(ILayout oldLayout,
					    ILayout newLayout);
}
