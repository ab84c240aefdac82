/*
 * Contract for an AR controller: marker registry, per-frame Update, and a write-only
 * MarkerThreshold.
 */
using BRIVETO.AR.Trackers;

namespace BRIVETO.AR
{
	interface IARController
	{
		bool Exists(int markerId);
		void Update();
		ARManager Tracker { get; }
		void AddMarker(IMarker marker);
		void RemoveMarker(IMarker marker);
		int MarkerThreshold { set; }
	}
}
