/*
 * Per-note status values: None, Hit or Missed.
 */
namespace JALDETO.ExtremeDance
{
	public enum NoteStatus
	{
		None,
		Hit,
		Missed
	}
}
