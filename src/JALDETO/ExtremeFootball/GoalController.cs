/*
 * Builds the goal from its prefab and stands it at (0, 0, 10) in world space, ten units along z
 * from the origin where FootballGame puts the player. The keeper, defenders, chips pack and shot
 * target all place themselves from goalObject's transform.
 */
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
        public Vector3 GoalPosition { set { goalObject.transform.position = value; } }

        /// <summary>
        /// The goal stands this far in front of the player marker, facing the player.
        /// </summary>
        const float goalDistanceFromPlayer = 10;

        public void Initialize(Scene scene, BRIVETO.AR.IARController arController, ARMarkersManager arMarkerManager)
        {
            this.arController = arController;
            this.arMarkerManager = arMarkerManager;
            goalObject = Object.Instantiate(PrefabManager.Instance.GoalPrefab);
            // Another handle on the same transform as goalObject.
            goalSoccerTransform = goalObject.transform;
            GoalPosition = new Vector3(0, 0, goalDistanceFromPlayer);
        }

        public void Update()
        {
        }

    }
}
