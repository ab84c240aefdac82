/*
 * Lists the four aspect-ratio modes available to the capture code.
 */
namespace BRIVETO.AR.Captures
{
	public enum AspectRatioModes
	{
		Normal,
		Stretch,
		Zoom,
		MaintainAspectRatio,
	}
}
