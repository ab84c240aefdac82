/*
 * Delegate signature for handlers that receive a single section to act on.
 */
namespace JALDETO.Gui.Multiplatform
{
  internal delegate void SectionHandler(ISection section);
}
