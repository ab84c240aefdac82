using UnityEngine;
using JALDETO.State;

namespace JALDETO.ExtremeFootball
{
    class DefendersController
    {
        public GameObject DefendersObject;
        /// <summary>
        /// Defenders stand this far in front of the goal; the right offset keeps them off the
        /// centre line.
        /// </summary>
        const float distanceFromTheGoal = 3;
        const float rightDstanceFromTheGoal = 0.9f;

        DefenderScript[] defenders;
        int numberOfDefenders;

        GoalController goalController;

        /// <summary>
        /// Counts down before the defenders start to fade out; fading then lasts fadeTime seconds.
        /// </summary>
        float timeBeforeFade = 0;

        float fadeTime = 1;

        public void Initialize(Scene scene, GoalController goalController, ARMarkersManager arMarkersManager)
        {
        }

        public Vector3 DefendersPosition { set { } }


        public void Reset(ARMarkersManager.MarkerType markerType, Scene scene)
        {
        }

        public void Update()
        {
        }

        public void Jump()
        {
        }
    }
}
