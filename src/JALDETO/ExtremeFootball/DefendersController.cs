/*
 * Owns the wall of defenders. It builds the defender prefab for the current difficulty, keeps the
 * wall set in front of the goal each frame, and tells every DefenderScript under it to jump on a
 * kick. Reset replaces the whole wall when the level changes.
 */
using UnityEngine;
using JALDETO.State;

namespace JALDETO.ExtremeFootball
{
    class DefendersController
    {
        public GameObject DefendersObject;
        /// <summary>
        /// Distances in scene units: 3 back from the goal along its forward axis, and 0.9 to its
        /// right.
        /// </summary>
        const float distanceFromTheGoal = 3;
        const float rightDistanceFromTheGoal = 0.9f;

        DefenderScript[] defenders;
        int numberOfDefenders;

        GoalController goalController;

        float timeBeforeFade = 0;

        float fadeTime = 1;

        public void Initialize(Scene scene, GoalController goalController, ARMarkersManager arMarkersManager)
        {
            this.goalController = goalController;
            Reset(arMarkersManager.OpponentMarkerType, scene);
        }

        public Vector3 DefendersPosition { set { DefendersObject.transform.position = value; } }


        /// <summary>
        /// Puts up the defenders of the level the opponent marker sets, in place of the old ones.
        /// </summary>
        public void Reset(ARMarkersManager.MarkerType markerType, Scene scene)
        {
            bool visible = true;
            // A rebuilt wall keeps the visibility of the wall it replaces, so a level change while
            // the scene is hidden does not show it.
            if (DefendersObject != null)
            {
                visible = DefendersObject.activeSelf;
                Object.Destroy(DefendersObject);
            }

            GameObject prefab;
            // Any marker type other than Challenging or Extreme gives the easy wall.
            switch (markerType)
            {
                case ARMarkersManager.MarkerType.OpponentChallenging:
                    prefab = PrefabManager.Instance.ChallengingDefenderPrefab;
                    break;
                case ARMarkersManager.MarkerType.OpponentExtreme:
                    prefab = PrefabManager.Instance.ExtremeDefenderPrefab;
                    break;
                default:
                    prefab = PrefabManager.Instance.EasyDefenderPrefab;
                    break;
            }
            DefendersObject = Object.Instantiate(prefab);
            DefendersObject.SetActive(visible);
            // true also collects defenders on inactive children, so a hidden wall can still be
            // told to jump.
            defenders = DefendersObject.GetComponentsInChildren<DefenderScript>(true);
            numberOfDefenders = defenders.Length;
            Update();
        }

        /// <summary>
        /// Keeps the defenders in front of the goal, off the centre line to the right.
        /// </summary>
        public void Update()
        {
            Transform goal = goalController.goalObject.transform;
            // Example: a goal at (0,0,10) with forward (0,0,1) and right (1,0,0) puts the wall at
            // (0.9,0,7).
            DefendersPosition = goal.position - goal.forward * distanceFromTheGoal + goal.right * rightDistanceFromTheGoal;
            DefendersObject.transform.rotation = goal.rotation;
        }

        public void Jump()
        {
            // Each defender ignores the call unless it is idle, and waits its own random delay
            // before jumping.
            for (int i = 0; i < numberOfDefenders; i++)
                defenders[i].Jump();
        }
    }
}
