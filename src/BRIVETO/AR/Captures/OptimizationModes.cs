/*
 * Frame processing modes an ICaptureDevice exposes through OptimizationMode.
 */
namespace BRIVETO.AR.Captures
{
	public enum OptimizationModes
	{
		FullResolution,
		HalfResolution,
		InterpolatedHalfResolution,
		FAST
	}
}
