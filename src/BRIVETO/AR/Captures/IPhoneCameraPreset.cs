/*
 * Camera presets for NativeIOSCamera.initializeCamera; explicit values 0-2 cross into native code.
 */
namespace BRIVETO.AR.Captures
{
	public enum IPhoneCameraPreset
	{
		Low = 0,
		Medium = 1,
		High = 2,
	}
}
