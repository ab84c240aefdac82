/*
 * P/Invoke bindings to a native marker tracker linked into the app binary through "__Internal".
 * initializeAR takes a camera parameter file, the frame size and an adaptive-threshold flag and
 * returns a bool; markers are added by pattern name or by id, each with a width; updateAR receives
 * raw frame bytes; the projection and transformation matrices are read from native memory through
 * returned addresses.
 */
using System;
using System.Runtime.InteropServices;

namespace BRIVETO.AR.Trackers
{
	public static class NativeARToolKit
	{
		const string LIBRARY_NAME = "__Internal";
		
		[DllImport (LIBRARY_NAME)]
		public static extern bool initializeAR(string cameraParamsFile, int frameWidth, int frameHeight, bool adaptiveThreshold);

		[DllImport (LIBRARY_NAME)]
		public static extern void setThreshold(int threshold);

		[DllImport (LIBRARY_NAME)]
		public static extern void setMinimumConfidence(float minimumConfidence);

		[DllImport (LIBRARY_NAME)]
		public static extern bool addMarker(string patternName, float patternWidth);	

		[DllImport (LIBRARY_NAME)]
		public static extern bool addMarkerId(int patternId, float patternWidth);	

		[DllImport (LIBRARY_NAME)]
		public static extern IntPtr getProjectionMatrixAddress();

		[DllImport (LIBRARY_NAME)]
		public static extern IntPtr getTransformationMatrixAddress();

		[DllImport (LIBRARY_NAME)]
		public static extern void updateAR(byte[] frame);
		
		[DllImport (LIBRARY_NAME)]
		public static extern IntPtr getUpdateCallback();
		
		[DllImport (LIBRARY_NAME)]
		public static extern void cleanupAR();
	}
}
