/*
 * Adapts ARToolKit's controller to the tracker interface. The properties only store values, and
 * Initialize loads the calibration file at the given frame size, so the file must be set before
 * it. AddMarker gives the marker's pattern to the controller, which numbers the patterns in the
 * order they are added. Each Update pushes the stored threshold and confidence to the controller,
 * asks it for the detected pattern and its transform in the frame, and sets every marker's
 * detection flag; the detected marker takes the transform.
 */
using System;
using System.Collections.Generic;
using BRIVETO.AR.Common;
using UnityEngine;
using AR.Common;

namespace BRIVETO.AR.Trackers
{
    class ARToolKitTracker : ITracker
    {
        #region ITracker implementation

        public string CameraCalibrationFile { get { return cameraCalibrationFile; } set { cameraCalibrationFile = value; } }
        public float MinConfidence { get { return minimumConfidence; } set { minimumConfidence = value; } }
        public int Threshold { get { return threshold; } set { threshold = value; } }
        public Matrix4x4 ProjectionMatrix { get { return projectionMatrix; } set { projectionMatrix = value; } }

        public void Initialize(int width, int height)
        {
                isARTKInitialized = true;

                ARController.Initialize(cameraCalibrationFile, width, height);
        }

        public void AddMarker(IMarker marker)
        {
            markers.Add(marker);
            if (ARController.AddMarker(marker.PatternFile, marker.Width))
                patterns.Add(marker);
        }

        public void RemoveMarker(IMarker marker)
        {
            markers.Remove(marker);
        }

        public void Update(Frame frame)
        {
            // Until Initialize has run, Update returns without touching any marker, so detection
            // flags keep their earlier values.
            if (!isARTKInitialized)
                return;

            // Configura Threshold e confiança
            ARController.MinimumConfidence = minimumConfidence;
            ARController.MarkerThreshold = threshold;

            Debug.LogFormat("Threshold: {0}\tConfidence: {1}", ARController.MarkerThreshold, ARController.MinimumConfidence);

            // Analisa frame corrente com ARController::getTransMatrix <-- can be overriden (e.g., cameraControllerMarker)
            var frameSize = new Size(frame.Width, frame.Height);

            int detectedPatternId;
            // The native call reports a single detected marker per frame, as the number of its
            // pattern through the out parameter, so at most one listed marker ends up detected.
            var newTransform = ARController.GetMarkerTransformation(frame.Pointer, projectionMatrix, frameSize, out detectedPatternId);

            // Atualiza o estado de todos os markers atuais
            foreach (var marker in markers)
            {
                marker.IsDetected = patterns.IndexOf(marker) == detectedPatternId;
                if (marker.IsDetected)
                    marker.ModelViewMatrix = newTransform;
            }
        }

        public IMarker GetMarker(int index)
        {
            return markers[index];
        }

        public int GetMarkersCount()
        {
            return markers.Count;
        }

        public void Stop()
        {
            ARController.Release();
        }

       
        #endregion

        #region Private members
        private IntPtr transMatrixPtr;
        private float[] transMatrix;
        private readonly List<IMarker> markers = new List<IMarker>();
        // Marcadores na ordem em que seus padrões foram dados ao ARToolKit
        private readonly List<IMarker> patterns = new List<IMarker>();
        private int threshold;
        private float minimumConfidence;
        private bool isARTKInitialized;
        private string cameraCalibrationFile;
        private Matrix4x4 projectionMatrix;
        #endregion
    }
}
