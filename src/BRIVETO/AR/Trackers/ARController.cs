/*
 * Static controller over the native ARToolKit bindings (NativeARToolKit), which exist only in the
 * device build. Initialize loads the calibration file for the frame size; the threshold and the
 * minimum confidence are kept and passed to the native side when set. AddMarker loads a pattern;
 * the native side numbers the patterns from 0 in the order they are loaded. GetMarkerTransformation
 * hands one frame to the native tracker and reads back the transformation of the detected marker.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace BRIVETO.AR.Trackers
{
    static class ARController
    {
        #region Public members

        public static bool Initialize(string cameraCalibrationFile, int frameWidth, int frameHeight)
        {
            return NativeARToolKit.initializeAR(cameraCalibrationFile, frameWidth, frameHeight, false);
        }

        public static bool AddMarker(string patternFile, float patternWidth)
        {
            return NativeARToolKit.addMarker(patternFile, patternWidth);
        }

        public static float MinimumConfidence
        {
            get { return minimumConfidence; }
            set { minimumConfidence = value; NativeARToolKit.setMinimumConfidence(value); }
        }

        public static int MarkerThreshold
        {
            get { return markerThreshold; }
            set { markerThreshold = value; NativeARToolKit.setThreshold(value); }
        }

        /// <summary>
        /// Copies the frame (one byte per pixel, row by row) to the native tracker and returns the
        /// transformation it found. The native block holds the 16 floats of the matrix, column by
        /// column, followed by the number of the detected pattern (-1 when none). The native side projects with the
        /// calibration loaded by Initialize, so the projection is not passed on.
        /// </summary>
        public static Matrix4x4 GetMarkerTransformation(IntPtr frame, Matrix4x4 projection, Size frameSize, out int detectedPatternId)
        {
            var length = frameSize.Width * frameSize.Height;
            if (frameBuffer == null || frameBuffer.Length != length)
                frameBuffer = new byte[length];
            Marshal.Copy(frame, frameBuffer, 0, length);
            NativeARToolKit.updateAR(frameBuffer);

            var address = NativeARToolKit.getTransformationMatrixAddress();
            Marshal.Copy(address, transformation, 0, transformation.Length);
            detectedPatternId = Marshal.ReadInt32(address, transformation.Length * sizeof(float));

            var matrix = new Matrix4x4();
            for (int i = 0; i < 4; i++)
                matrix.SetColumn(i, new Vector4(transformation[i * 4], transformation[i * 4 + 1], transformation[i * 4 + 2], transformation[i * 4 + 3]));
            return matrix;
        }

        public static void Release()
        {
            NativeARToolKit.cleanupAR();
        }
        #endregion

        #region Private members
        private static float minimumConfidence;
        private static int markerThreshold;
        private static byte[] frameBuffer;
        private static readonly float[] transformation = new float[16];
        #endregion
    }
}
