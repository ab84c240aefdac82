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

        FootballGame thegame;

        /// <summary>
        /// Chosen by which Initialize call is made: aim with the camera direction or with a marker.
        /// </summary>
        bool useCameraTargeting = false;

        float force;
        float powerupTime;

        /// <summary>
        /// Set while the run-up is being animated, so a second shot cannot start part way through
        /// it.
        /// </summary>
        bool makingTwoSteps = false;

        AnimationStates currentAnimationState = AnimationStates.Kicking;

        enum AnimationStates { Kicking, Idle, Celebration, Losing }

        GoalController goalController;

        bool isFireEnabled = false;
        /// <summary>
        /// Also turns the renderers in characterFire on or off, so characterFire must be set before
        /// this is written.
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



        bool DemoMode_;
        public bool DemoMode { set { DemoMode_ = value; } }

        public void InitializeWithCameraTargeting(FootballGame game, Scene scene, BRIVETO.AR.IARController arController, GoalController goalController)
        {
        }

        public void InitializeWithMarkerTargeting(FootballGame game, Scene scene, BRIVETO.AR.IARController arController, GoalController goalController)
        {
        }

        private void initialize(FootballGame game, Scene scene)
        {
        }

        public void update()
        {
        }

        public void DisableFire()
        {
        }

        public void StartBackwardAnimation()
        {
        }

        public void Celebrate()
        {
        }

        public void Sulk()
        {
        }

        public void Idle()
        {
        }

        public void Shoot(float force, float hcurve, float vcurve)
        {
        }

    }
}
