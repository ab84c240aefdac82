/*
 * P/Invoke bindings to camera functions in native code; the "__Internal" library name makes Unity
 * resolve them inside the app binary, as iOS needs for statically linked plugins. Calls cover
 * setup with a preset, capture control, cleanup, a texture id, an update callback, and native
 * addresses for the updated flag and frame size.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace BRIVETO.AR.Captures
{
	public static class NativeIOSCamera
	{
		const string LIBRARY_NAME = "__Internal";
		
		[DllImport (LIBRARY_NAME)]
		public static extern void initializeCamera(IPhoneCameraPreset preset);

		[DllImport (LIBRARY_NAME)]
		public static extern void startCapture();

		[DllImport (LIBRARY_NAME)]
		public static extern void stopCapture();

		[DllImport (LIBRARY_NAME)]
		public static extern void pauseCapture();

		[DllImport (LIBRARY_NAME)]
		public static extern void resumeCapture();

		[DllImport (LIBRARY_NAME)]
		public static extern IntPtr getIsUpdatedFlagAddress();
		
		[DllImport (LIBRARY_NAME)]
		public static extern IntPtr getFrameSize();
		
		[DllImport (LIBRARY_NAME)]
		public static extern void cleanupCamera();

		[DllImport (LIBRARY_NAME)]
		public static extern void setTextureID(int textureID);
		
		[DllImport (LIBRARY_NAME)]
		public static extern void setUpdateCallback(IntPtr callback);
	}
}
