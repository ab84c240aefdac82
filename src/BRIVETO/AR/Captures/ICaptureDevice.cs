/*
 * Contract for a capture source: Initialize takes a camera index, a texture and a size; Start,
 * Pause, Resume and Stop control it; CurrentFrame and State expose output and status.
 */
using BRIVETO.AR.Common;
using UnityEngine;

namespace BRIVETO.AR.Captures
{
	public interface ICaptureDevice
	{
		Frame CurrentFrame { get; }
		OptimizationModes OptimizationMode { get; set; }
		CaptureStates State { get; }
		bool ShowBinaryFrames { get; set; }
		bool MirrorImage { get; set; }

		void Initialize(int cameraIndex, Texture2D texture, int width, int height);		
		void Start();
		void Pause();
		void Resume();
		void Stop();
		bool Update();
	}
}
