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
        GoalKeeperstate currentState;
        public GoalKeeperstate CurrentState { set { currentState = value; } }

        public Vector3 Position { set { goalkeeperObject.transform.position = value; } }

        /// <summary>
        /// Sideways speed of the keeper, in scene units per second.
        /// </summary>
        const float keeperSpeed = 0.6f;

        public void Initialize(Scene scene, GoalController goalController, ARMarkersManager arMarkersManager)
        {
            this.goalController = goalController;
            goalkeeperObject = Object.Instantiate(PrefabManager.Instance.GoalkeeperPrefab);
            Animation animation = goalkeeperObject.GetComponentInChildren<Animation>();
            goalKeeperAnimationObject = animation != null ? animation.transform : goalkeeperObject.transform;
            currentState = GoalKeeperstate.idle;
            Transform goal = goalController.goalObject.transform;
            Position = goal.position - goal.forward * keeperForwardDistance - goal.right * keeperDistanceFromCenter;
        }

        /// <summary>
        /// The keeper stands in front of the goal line and moves sideways within its reach: to
        /// the side it is sent to while a ball flies, still while it holds a caught ball, and back
        /// to the post nearer to it while idle.
        /// </summary>
        public void Update()
        {
            Transform goal = goalController.goalObject.transform;
            Vector3 line = goal.position - goal.forward * keeperForwardDistance;
            float x = Vector3.Dot(goalkeeperObject.transform.position - line, goal.right);
            float step = keeperSpeed * Time.deltaTime;

            switch (currentState)
            {
                case GoalKeeperstate.MovingLeft:
                    x -= step;
                    break;
                case GoalKeeperstate.MovingRight:
                    x += step;
                    break;
                case GoalKeeperstate.idle:
                    x = Mathf.MoveTowards(x, x < 0 ? -keeperDistanceFromCenter : keeperDistanceFromCenter, step);
                    break;
            }
            x = Mathf.Clamp(x, -keeperDistanceFromCenter, keeperDistanceFromCenter);
            Position = line + goal.right * x;

            Animation animation = goalKeeperAnimationObject.GetComponent<Animation>();
            if (animation != null && !animation.IsPlaying(currentState.ToString()))
                animation.Play(currentState.ToString());
        }
    }
}
