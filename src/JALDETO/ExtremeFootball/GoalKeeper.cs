using UnityEngine;

using JALDETO.State;
namespace JALDETO.ExtremeFootball
{
    class GoalKeeper
    {
        /// <summary>
        /// Side reach of the keeper from the goal centre, and how far it stands in front of the
        /// line.
        /// </summary>
        const float keeperDistanceFromCenter = 0.9f;
        const float keeperForwardDistance = 0.5f;
        BRIVETO.AR.IARController arController;
        GoalController goalController;

        Transform goalKeeperAnimationObject;

        Transform currentBall;
        public GameObject goalkeeperObject;

        /// <summary>
        /// Set from outside, for example by BallManager when a ball is caught.
        /// </summary>
        GoalKeeperstate currenState;
        public GoalKeeperstate CurrenState { set { currenState = value; } }

        public Vector3 Position { set { } }

        public void Initialize(Scene scene, GoalController goalController, ARMarkersManager arMarkersManager)
        {
        }

        public void Update()
        {
        }
    }
}
