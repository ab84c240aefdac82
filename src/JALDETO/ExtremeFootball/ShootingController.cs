/*
 * Drives the player character. Each frame, update works out the shot target from where the camera
 * or the player marker points, turns the aiming arrow at it, and times the run-up. The other
 * methods switch the player's animation and its flames. FootballGame reads Target when a shot is
 * made, and calls Shoot, Celebrate, Sulk and Idle as the shot goes.
 */
using UnityEngine;

using JALDETO.State;

namespace JALDETO.ExtremeFootball
{
    class ShootingController
    {
        private const string arrowBodyGameObjectName = "ArrowBody";
        GameObject playerObject;
        GameObject animationObject;

        BRIVETO.AR.IARController arController;

        FootballGame game;

        bool useCameraTargeting = false;

        float force;
        float powerupTime;

        bool makingTwoSteps = false;

        AnimationStates currentAnimationState = AnimationStates.Kicking;

        enum AnimationStates { Kicking, Idle, Celebration, Losing }

        GoalController goalController;

        bool isFireEnabled = false;
        /// <summary>
        /// Setting it turns every particle renderer found under the player on or off.
        /// </summary>
        bool IsFireEnabled
        {
            set
            {
                isFireEnabled = value;
                for (int i = 0; i < characterFire.Length; i++)
                    characterFire[i].renderer.enabled = value;
            }
        }
        ParticleRenderer[] characterFire;

        public float HCurve { get; private set; }
        public float VCurve { get; private set; }

        /// <summary>
        /// Where the shot goes: the point on the goal line, at half the goal's height, that the
        /// camera (camera targeting) or the player marker (marker targeting) points at.
        /// </summary>
        public Vector3 Target { get; private set; }
        /// <summary>
        /// Height of the target above the goal's base, in scene units; BallManager places the chips
        /// pack at the same height.
        /// </summary>
        public const float targetHeight = 0.6f;



        bool demoMode;
        public bool DemoMode { set { demoMode = value; } }

        public void InitializeWithCameraTargeting(FootballGame game, Scene scene, BRIVETO.AR.IARController arController, GoalController goalController)
        {
            useCameraTargeting = true;
            this.arController = arController;
            this.goalController = goalController;
            initialize(game, scene);
        }

        public void InitializeWithMarkerTargeting(FootballGame game, Scene scene, BRIVETO.AR.IARController arController, GoalController goalController)
        {
            useCameraTargeting = false;
            this.arController = arController;
            this.goalController = goalController;
            initialize(game, scene);
        }

        /// <summary>
        /// The player is the object the game tagged "Player"; its flames are the particle
        /// renderers under it.
        /// </summary>
        private void initialize(FootballGame game, Scene scene)
        {
            this.game = game;
            playerObject = GameObject.FindGameObjectWithTag("Player");
            Animation animation = playerObject.GetComponentInChildren<Animation>();
            animationObject = animation != null ? animation.gameObject : playerObject;
            // true also finds renderers on inactive children.
            characterFire = playerObject.GetComponentsInChildren<ParticleRenderer>(true);
            IsFireEnabled = false;
            // The player starts in the idle animation, with the target already worked out.
            Idle();
            update();
        }

        public void update()
        {
            Transform goal = goalController.goalObject.transform;
            // Camera targeting falls back to the player's transform when there is no main camera.
            Transform aim = useCameraTargeting && Camera.main != null ? Camera.main.transform : playerObject.transform;

            // Where the aim line crosses the plane of the goal line.
            float along = Vector3.Dot(goal.position - aim.position, goal.forward);
            float speed = Vector3.Dot(aim.forward, goal.forward);
            // speed is how far the aim moves toward the goal plane per unit along its ray. An aim
            // within 0.01 of parallel, or pointing away, falls back to the goal's centre. Example:
            // aim at (0,1,0) looking (0.6,0,0.8), goal at (0,0,10) with forward (0,0,1): along is
            // 10, speed 0.8, the crossing (7.5,1,10), and Target (7.5,0.6,10).
            Vector3 crossing = speed > 0.01f ? aim.position + aim.forward * (along / speed) : goal.position;
            Target = new Vector3(crossing.x, goal.position.y + targetHeight, crossing.z);

            // Transform.Find with a plain name looks only at direct children of the player.
            Transform arrow = playerObject.transform.Find(arrowBodyGameObjectName);
            if (arrow != null)
                arrow.LookAt(Target);

            if (makingTwoSteps)
                powerupTime += Time.deltaTime;
        }

        public void DisableFire()
        {
            IsFireEnabled = false;
        }

        /// <summary>
        /// The run-up: the player steps back and catches fire while the shot is charged.
        /// </summary>
        public void StartBackwardAnimation()
        {
            makingTwoSteps = true;
            // powerupTime starts over and counts up in update until Idle or Shoot clears
            // makingTwoSteps.
            powerupTime = 0;
            IsFireEnabled = true;
            Play(AnimationStates.Idle, "Backward");
        }

        public void Celebrate()
        {
            Play(AnimationStates.Celebration, AnimationStates.Celebration.ToString());
        }

        public void Sulk()
        {
            Play(AnimationStates.Losing, AnimationStates.Losing.ToString());
        }

        public void Idle()
        {
            makingTwoSteps = false;
            Play(AnimationStates.Idle, AnimationStates.Idle.ToString());
        }

        public void Shoot(float force, float hcurve, float vcurve)
        {
            this.force = force;
            HCurve = hcurve;
            VCurve = vcurve;
            makingTwoSteps = false;
            DisableFire();
            Play(AnimationStates.Kicking, AnimationStates.Kicking.ToString());
        }

        void Play(AnimationStates state, string clip)
        {
            currentAnimationState = state;
            // Uses the Animation found at initialization; with no Animation component, nothing
            // plays.
            Animation animation = animationObject.GetComponent<Animation>();
            if (animation != null)
                animation.Play(clip);
        }

    }
}
