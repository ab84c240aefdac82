/*
 * Marker tracker contract: Initialize takes the frame size, Update takes each Frame, markers are
 * added, removed or read by index, and Stop ends tracking.
 */
using BRIVETO.AR.Common;
using UnityEngine;

namespace BRIVETO.AR.Trackers
{
	public interface ITracker
	{
		string CameraCalibrationFile { get; set; }
		float MinConfidence { get; set; }
		int Threshold { get; set; }
		Matrix4x4 ProjectionMatrix { get; set; }

		void Initialize(int frameWidth, int frameHeight);
		void Update(Frame frame);
		void AddMarker(IMarker marker);
		void RemoveMarker(IMarker marker);
		IMarker GetMarker(int index);
		int GetMarkersCount();
		void Stop();		
	}
}
