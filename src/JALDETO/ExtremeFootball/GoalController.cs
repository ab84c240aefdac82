using UnityEngine;

using JALDETO.State;

namespace JALDETO.ExtremeFootball
{
    class GoalController
    {
        BRIVETO.AR.IARController arController;
        ARMarkersManager arMarkerManager;
        public GameObject goalObject;
        public Transform goalSoccerTransform;
        /// <summary>
        /// Write-only; moves the goal model to the position given.
        /// </summary>
        public Vector3 GoalPosition { set { } }

        public void Initialize(Scene scene, BRIVETO.AR.IARController arController, ARMarkersManager arMarkerManager)
        {
        }

        public void Update()
        {
        }

    }
}
