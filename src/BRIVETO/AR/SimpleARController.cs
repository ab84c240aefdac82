/*
 * Keeps a marker table keyed by id and forwards each add or remove to the AR manager given to
 * Initialize, which must be called before either. A second add with the same id throws from
 * Dictionary.Add before the manager sees the marker. The last controller initialized is Instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BRIVETO.AR
{
    public class SimpleARController : IARController
    {
        public SimpleARController()
        {
        }

        public static SimpleARController Instance { private set; get; }

        public void Initialize(ARManager tracker)
        {
            this.tracker = tracker;
            this.markers = new Dictionary<int, Trackers.IMarker>();
            Instance = this;
        }

        public void AddMarker(Trackers.IMarker marker)
        {
            markers.Add(marker.Id, marker);
            tracker.AddMarker(marker);
        }

        public void RemoveMarker(Trackers.IMarker marker)
        {
            markers.Remove(marker.Id);
            tracker.RemoveMarker(marker);
        }

        public void Update() {}

        public bool Exists(int markerId)
        {
            return markers.ContainsKey(markerId);
        }

        public ARManager Tracker { get { return tracker; } }

        public int MarkerThreshold { set { tracker.Threshold = value; } }

        #region Private members
        private ARManager tracker;
        private Dictionary<int, Trackers.IMarker> markers;
        #endregion
    }
}
