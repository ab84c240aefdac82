/*
 * Music button states: visible, successful, failed or hiding.
 */
namespace JALDETO.ExtremeDance
{
	public enum MusicButtonStateType
	{
		Visible,
		Successful,
		Failed,
		Hiding
	}
}
