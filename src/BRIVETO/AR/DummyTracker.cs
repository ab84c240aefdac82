/*
 * Implements the tracker interface without image analysis: markers sit in a dictionary keyed by
 * id, and the threshold, confidence, calibration and projection setters only store their values. Update does
 * work only after InitializeWithRandomShaking has been called. From then on, each frame it marks
 * every marker detected and gives it a model-view matrix filled with random values.
 */
#region

using System.Collections.Generic;
using BRIVETO.AR.Common;
using UnityEngine;
using Random = UnityEngine.Random;

#endregion

namespace BRIVETO.AR
{
    class DummyTracker : Trackers.ITracker
    {
        #region ITracker implementation

        public float MinConfidence { get { return minConfidence; } set { minConfidence = value; } }
        public string CameraCalibrationFile { get { return cameraCalibrationFile; } set { cameraCalibrationFile = value; } }
        public int Threshold { get { return threshold; } set { threshold = value; } }
        public Matrix4x4 ProjectionMatrix { get { return projectionMatrix; } set { projectionMatrix = value; } }

        public void Initialize(int frameWidth, int frameHeight)
        {
        }

        public void InitializeWithRandomShaking()
        {
            doShake = true;
        }

        public void Update(Frame frame)
        {
            // Ao atualizar o frame, as orientações da câmera também deveriam ser atualizadas

            if (doShake)
            {
                // Empacotando...
                foreach (var pair in markers)
                {
                    var marker = pair.Value;
                    var matrix = new Matrix4x4();

                    // Random.value returns a float from 0 to 1 inclusive, so all sixteen entries
                    // of the matrix, the bottom row included, are random.
                    matrix.SetColumn(0, new Vector4(Random.value, Random.value, Random.value, Random.value));
                    matrix.SetColumn(1, new Vector4(Random.value, Random.value, Random.value, Random.value));
                    matrix.SetColumn(2, new Vector4(Random.value, Random.value, Random.value, Random.value));
                    matrix.SetColumn(3, new Vector4(Random.value, Random.value, Random.value, Random.value));

                    marker.IsDetected = true;
                    marker.ModelViewMatrix = matrix;
                }
            }
        }

        public void AddMarker(Trackers.IMarker marker)
        {
            // Dictionary.Add throws on a repeated id, so each id can be registered only once until
            // it is removed.
            markers.Add(marker.Id, marker);
        }

        public void RemoveMarker(Trackers.IMarker marker)
        {
            markers.Remove(marker.Id);
        }

        public Trackers.IMarker GetMarker(int index)
        {
            return new List<Trackers.IMarker>(markers.Values)[index];
        }

        public int GetMarkersCount()
        {
            return markers.Count;
        }

        public void Stop()
        {
        }
        #endregion

        #region Private members
        private Dictionary<int, Trackers.IMarker> markers = new Dictionary<int, Trackers.IMarker>();
        private bool doShake;
        private float minConfidence;
        private string cameraCalibrationFile;
        private int threshold;
        private Matrix4x4 projectionMatrix;
        #endregion
    }
}
