using System.Collections.Generic;
using UnityEngine;

namespace BRIVETO.AR
{
    public class FilteringARController : IARController
    {
        #region Public members

        public FilteringARController() { }

        public static SimpleARController Instance { private set; get; }

        public void Initialize(ARManager arManager, int bufferSize)
        {
            this.bufferSize = bufferSize;
            this.arManager = arManager;
            this.markers = new Dictionary<int, Trackers.IMarker>();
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

        public void Update()
        {
            if (!isFilteringActive)
                return;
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
        #endregion
    }

    class VectorComparer
    {
        public VectorComparer()
        {
        }
    }

    class QuaternionComparer
    {
        public QuaternionComparer()
        {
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
#if UNITY_IOS && !UNITY_EDITOR
            var tempValues = new T[bufferSize];
#else
            var tempValues = new T[bufferSize];
#endif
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
