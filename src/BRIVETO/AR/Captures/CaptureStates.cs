/*
 * Capture device status values, read through ICaptureDevice.State.
 */
namespace BRIVETO.AR.Captures
{
	public enum CaptureStates
	{
		Stopped,
		Initialized,
		Running,
		Paused,
	}
}
