using System.Collections.Generic;
using UnityEngine;

namespace BRIVETO.AR
{
    public class FilteringARController : IARController
    {
        #region Public members

        public FilteringARController() { }

        public static FilteringARController Instance { private set; get; }

        public void Initialize(ARManager arManager, int bufferSize)
        {
            this.bufferSize = bufferSize;
            this.arManager = arManager;
            this.markers = new Dictionary<int, Trackers.IMarker>();
            this.positions = new Dictionary<int, CustomQueue<Vector3>>();
            this.rotations = new Dictionary<int, CustomQueue<Quaternion>>();
            this.vectorComparer = new VectorComparer();
            this.quaternionComparer = new QuaternionComparer();
            Instance = this;
        }

        public void AddMarker(Trackers.IMarker marker)
        {
            markers.Add(marker.Id, marker);
            arManager.AddMarker(marker);
        }

        public void SetCameraControllerMarker(Marker marker)
        {
            arManager.SetCameraControllerMarker(marker);

            this.filterCameraController = true;
            this.cameraControllerMarkerId = marker.Id;
        }

        public void RemoveMarker(Trackers.IMarker marker)
        {
            markers.Remove(marker.Id);
            arManager.RemoveMarker(marker);
        }


        public bool Exists(int markerId)
        {
            return markers.ContainsKey(markerId);
        }

        public ARManager Tracker { get { return arManager; } }

        public int MarkerThreshold { set { arManager.Threshold = value; } }

        public bool IsFilteringActive
        {
            set { isFilteringActive = value; }
        }

        /// <summary>
        /// Replaces the pose of each detected marker by the average of its last bufferSize poses.
        /// </summary>
        public void Update()
        {
            if (!isFilteringActive)
                return;

            foreach (var marker in markers.Values)
            {
                if (!marker.IsDetected)
                    continue;

                var matrix = marker.ModelViewMatrix;
                Vector3 position = matrix.GetColumn(3);
                var rotation = Quaternion.LookRotation(matrix.GetColumn(2), matrix.GetColumn(1));
                var scale = new Vector3(((Vector3)matrix.GetColumn(0)).magnitude, ((Vector3)matrix.GetColumn(1)).magnitude, ((Vector3)matrix.GetColumn(2)).magnitude);

                CustomQueue<Vector3> markerPositions;
                if (!positions.TryGetValue(marker.Id, out markerPositions))
                {
                    // O buffer começa cheio com a primeira amostra
                    positions[marker.Id] = markerPositions = new CustomQueue<Vector3>(bufferSize, position);
                    rotations[marker.Id] = new CustomQueue<Quaternion>(bufferSize, rotation);
                }
                else
                {
                    markerPositions.Add(position);
                    rotations[marker.Id].Add(rotation);
                }

                position = vectorComparer.Average(markerPositions.Values);
                rotation = quaternionComparer.Average(rotations[marker.Id].Values);
                marker.ModelViewMatrix = Matrix4x4.TRS(position, rotation, scale);
            }
        }
        #endregion

        #region Private members

        private int bufferSize;

        private ARManager arManager;

        private Dictionary<int, Trackers.IMarker> markers;

        private bool filterCameraController;

        private int cameraControllerMarkerId;

        private VectorComparer vectorComparer;

        private QuaternionComparer quaternionComparer;

        private bool isFilteringActive;

        private Dictionary<int, CustomQueue<Vector3>> positions;

        private Dictionary<int, CustomQueue<Quaternion>> rotations;
        #endregion
    }

    class VectorComparer
    {
        public VectorComparer()
        {
        }

        public Vector3 Average(Vector3[] values)
        {
            var sum = Vector3.zero;
            foreach (var value in values)
                sum += value;
            return sum / Mathf.Max(values.Length, 1);
        }
    }

    class QuaternionComparer
    {
        public QuaternionComparer()
        {
        }

        /// <summary>
        /// q and -q are the same rotation: each sample is compared with the first and taken on its
        /// side before the components are summed and normalized.
        /// </summary>
        public Quaternion Average(Quaternion[] values)
        {
            if (values.Length == 0)
                return Quaternion.identity;

            float x = 0, y = 0, z = 0, w = 0;
            foreach (var value in values)
            {
                var sign = Quaternion.Dot(value, values[0]) < 0 ? -1f : 1f;
                x += sign * value.x; y += sign * value.y; z += sign * value.z; w += sign * value.w;
            }
            var length = Mathf.Sqrt(x * x + y * y + z * z + w * w);
            return new Quaternion(x / length, y / length, z / length, w / length);
        }
    }

    class CustomQueue<T>
    {
        public T[] Values { set { _Values = value; } get { return _Values; } }

        public CustomQueue(int bufferSize, T defaultValue)
        {
            _Values = new T[Mathf.Max(bufferSize, 0)];
            for (int i = 0; i < _Values.Length; i++)
                _Values[i] = defaultValue;
        }

        public void Add(T value)
        {
            var bufferSize = Values.Length;
            var tempValues = new T[bufferSize];
            for (int i = 0; i < bufferSize; i++)
            {
                if (i == bufferSize - 1)
                {
                    tempValues [i] = value;
                    break;
                }

                tempValues[i] = Values[i + 1];
            }

            Values = tempValues;
        }

        private int _CurrentIndex;

        private T[] _Values;
    }
}
