using System;
using UnityEngine;

using JALDETO.State;
using JALDETO.Gui;

namespace JALDETO.ExtremeFootball
{
    class FootballGame : IState, IGameState
    {
        /// <summary>
        /// Unity layer index used for the ground; it must match the layer set in the project.
        /// </summary>
        const int groundLayer = 24;
        Main main;
        StateMachine<GameState> machine;

        /// <summary>
        /// Writing this swaps the state of the inner machine, which runs the state's Exited and
        /// Entered handlers.
        /// </summary>
        public GameState currentstate { set { machine.State = value; } }

        BallManager ballmanager;
        GoalKeeper goalieController;
        GoalController goalController;
        DefendersController defenderController;
        ShootingController playercontroller;

        ARMarkersManager arMarkersManager;
        BRIVETO.AR.FilteringARController arController;

        InGameFootballGUISection guiSectionForInGame;

        PopupManager popupManager;

        GameObject player;

        ScoreManager score;

        Scene scene;

        /// <summary>
        /// Remembers a pause that comes while the shot button is still held, so it can be applied
        /// on release.
        /// </summary>
        private bool pauseWhileBallButttonUp = false;

        bool gameStarted = false;

        /// <summary>
        /// Seconds a remove-marker message stays before being hidden.
        /// </summary>
        const float timeToLiveBefourRemoveMarkerMessage = 1.5f;
        float timeToHideFacebookStatus = 0.0f;
        /// <summary>
        /// The upload status icon is shown for 3.5 seconds; timeToHideFacebookStatus counts down
        /// from this value.
        /// </summary>
        float facebookStatusShowTime = 3.5f;

        Trail mouseTrail;
        GameObject mouseTransform;
        GameObject ballFlame;

        float timeBefourRemoveMarkerMessage;

        public FootballGame(Main main)
        {
        }

        void Facebook_ImageUploadSucceeded(object sender, EventArgs e)
        {
        }

        void Facebook_ImageUploadFailed(object sender, EventArgs e)
        {
        }

        #region Ball_Events
        void ballmanager_EndOfShots()
        {
        }

        void ballmanager_MissedGoal()
        {
        }

        void ballmanager_Goal(bool chipsBagHit)
        {
        }

        void ballmanager_CaughtByGoalKeeper()
        {
        }
        #endregion

        private void UpdateFacebookIcon(float deltaTime)
        {
        }

        public void DebugRender()
        {
        }

        public void Initialize(int FilteringBufferSize)
        {
        }

        #region State_Implementation
        bool isEntered = false;
        /// <summary>
        /// Waiting state used until the markers needed to play have been found.
        /// </summary>
        class NotReady : IState, IGameState
        {
            FootballGame parent;
            public NotReady(FootballGame parent)
            {
            }

            public void Entered()
            {
            }

            public void Update(float deltaTime)
            {
            }

            public void Exited()
            {
            }

            public void DebugRender()
            {
            }
        }
        #region ReadyToShootState

        bool guiSectionForInGameInitialized = false;
        bool guiSectionForHighScoreInitialized = false;
        /// <summary>
        /// Each flag holds the game in ReadyToShoot until its kind of marker is seen again.
        /// </summary>
        bool pausePlayingTillAllMarkersDetected = false;
        bool pausePlayingTillOneOpponentMarkersDetected = false;
        bool pausePlayingTillPlayerDetected = false;
        bool doNotShoot = false;
        int choosenAngle;
        /// <summary>
        /// Waits for the player to press and drag before moving to Shooting.
        /// </summary>
        class ReadyToShoot : IState, IGameState
        {
            FootballGame parent;

            public ReadyToShoot(FootballGame parent)
            {
            }

            public void Entered()
            {
            }

            public void Update(float deltaTime)
            {
            }

            public void Exited()
            {
            }

            public void DebugRender()
            {
            }
        }

        bool startShoot = false, isMouseDown = false;
        float lastMagnitude = 0;
        /// <summary>
        /// Press time in milliseconds since epoc, so the length of a drag can be worked out from
        /// two presses.
        /// </summary>
        double mousedownTimeStamp;
        System.DateTime epoc = new System.DateTime(1970, 1, 1);

        private void arMarkersManager_OnCalibrationStarted()
        {
        }

        private void arMarkersManager_OnCalibrationEnded()
        {
        }

        private void arMarkersManager_OnAllMarkersDetected(ARMarkersManager.MarkerType markerType)
        {
        }

        private void arMarkersManager_MarkerNotDetected()
        {
        }

        private void arMarkersManager_OnOpponentMarkerChanged(ARMarkersManager.MarkerType oldMarkerType, ARMarkersManager.MarkerType newMarkerType)
        {
        }

        private void arMarkersManager_OnPlayerMarkerChanged(bool detected)
        {
        }

        private void arMarkersManager_GameModeChanged(GameModes oldGameMode, GameModes newGameMode)
        {
        }

        private void resetCameraControllerMarker()
        {
        }

        private void arMarkersManager_OnMultiOpponentMarkerDetection()
        {
        }

        private void ShowScene()
        {
        }

        void onMouseDown()
        {
        }
        #endregion

        #region ShootingState
        /// <summary>
        /// The ball is in flight; defenders jump once timeForDefendersToJump has passed.
        /// </summary>
        class Shooting : IState, IGameState
        {
            float force, hcurve, vcurve;
            FootballGame parent;

            public Shooting(FootballGame parent)
            {
            }

            public void Entered()
            {
            }

            /// <summary>
            /// Makes the defenders jump just once per shot.
            /// </summary>
            bool defendersJumped = false;
            float timeForDefendersToJump;

            public void Update(float deltaTime)
            {
            }

            public void Exited()
            {
            }

            public void DebugRender()
            {
            }
        }
        #endregion

        #region CoolDown
        /// <summary>
        /// Short wait after a shot before the next one; timeleft counts down to the change of
        /// state.
        /// </summary>
        class CoolDown : IState, IGameState
        {
            FootballGame parent;

            float statetime = 0;
            float timeleft;

            public CoolDown(FootballGame parent)
            {
            }

            public void Entered()
            {
            }

            public void Update(float deltaTime)
            {
            }

            public void Exited()
            {
            }

            public void DebugRender()
            {
            }
        }
        #endregion

        #endregion

        public void Update(float deltaTime)
        {
        }

        private void UpdateGame(float deltaTime)
        {
        }
        private void UpdateMouseTrail()
        {
        }

        private void CheckForGameEnded()
        {
        }

        private void UpdateShooting()
        {
        }

        public void Entered()
        {

        }

        private void InitializeSound()
        {
        }

        /// <summary>
        /// Ambient volume is eased towards TargetAmbientSoundVolume by AmbientSoundLerpFactor,
        /// between the normal and charged levels.
        /// </summary>
        float NormalAmbientSoundVolum;
        float ChargedAmbientSoundVolum;
        float TargetAmbientSoundVolume;
        float AmbientSoundLerpFactor;
        AudioSource AmbientSound;
        AudioSource MissdSound;
        AudioSource GoalSound;

        private void updateSound(float deltaTime)
        {
        }

        void ChargeAmbientSound()
        {
        }

        void NormalAmbientSound()
        {
        }

        public void playGoalSound()
        {
        }

        public void playMissedGoalSound()
        {
        }

        public void playMissedGoalSound(bool doNotPLayNextTime)
        {
        }

        /// <summary>
        /// Lets one missed-goal sound be skipped when the overload asks for it.
        /// </summary>
        bool DoNotPlayNextTime;

        private void StopSounds()
        {
        }

        private void PlaySounds()
        {
        }

        bool pauseMarkerManager;

        public void Exited()
        {
        }

        public void PauseGame(bool hideCharachters)
        {
        }

        /// <summary>
        /// Kept apart from Main's pause flag; both need to agree when going back into the game.
        /// </summary>
        bool _IsPaused;

    }
}
