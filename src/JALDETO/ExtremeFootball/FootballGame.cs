/*
 * Runs one AR football game as one of Main's states. Initialize builds the goal, keeper,
 * defenders, player, balls and GUI. Update steps the marker manager, then an inner state machine:
 * NotReady until the markers are seen, ReadyToShoot for the press and drag, Shooting for the kick,
 * and CoolDown for two seconds after a goal or miss. Marker events set pause flags that
 * ReadyToShoot checks. BallManager's events score each shot; after the last ball, doNotShoot makes
 * CoolDown save the score and end the game. A paused game is kept for re-entry; leaving otherwise
 * tears it down.
 */
using System;
using UnityEngine;

using JALDETO.State;
using JALDETO.Gui;

namespace JALDETO.ExtremeFootball
{
    class FootballGame : IState, IGameState
    {
        const int groundLayer = 24;
        Main main;
        StateMachine<GameState> machine;

        /// <summary>
        /// Setter for the inner machine's state; the nested states and the ball handlers use it to
        /// move the game on.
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

        private bool pauseWhileBallButtonUp = false;

        bool gameStarted = false;

        /// <summary>
        /// Seconds the searching-for-markers prompt stays after all markers are seen again, and
        /// seconds an upload result stays on screen.
        /// </summary>
        const float timeToLiveBeforeRemoveMarkerMessage = 1.5f;
        float timeToHideFacebookStatus = 0.0f;
        float facebookStatusShowTime = 3.5f;

        Trail mouseTrail;
        GameObject mouseTransform;
        GameObject ballFlame;

        float timeBeforeRemoveMarkerMessage;

        public FootballGame(Main main)
        {
            this.main = main;
            machine = new StateMachine<GameState>();
            machine.Add(GameState.notready, new NotReady(this));
            machine.Add(GameState.ready, new ReadyToShoot(this));
            machine.Add(GameState.shooting, new Shooting(this));
            machine.Add(GameState.cooldown, new CoolDown(this));

            // Lambdas adapt the static upload events to these handlers; the error text of a failed
            // upload is not passed on.
            FacebookStandaloneManager.ImageUploadSucceeded += () => Facebook_ImageUploadSucceeded(this, EventArgs.Empty);
            FacebookStandaloneManager.ImageUploadFailed += error => Facebook_ImageUploadFailed(this, EventArgs.Empty);
        }

        void Facebook_ImageUploadSucceeded(object sender, EventArgs e)
        {
            // An upload can finish before the first Initialize has built the GUI section; then
            // nothing is shown.
            if (guiSectionForInGame == null)
                return;
            guiSectionForInGame.ShowFacebookStatus(FacebookStatus.Succeeded);
            // Starts the countdown that UpdateFacebookIcon uses to clear the status.
            timeToHideFacebookStatus = facebookStatusShowTime;
        }

        void Facebook_ImageUploadFailed(object sender, EventArgs e)
        {
            if (guiSectionForInGame == null)
                return;
            guiSectionForInGame.ShowFacebookStatus(FacebookStatus.Failed);
            timeToHideFacebookStatus = facebookStatusShowTime;
        }

        #region Ball_Events
        /// <summary>
        /// The last ball has died: no more shots; CoolDown then ends the game.
        /// </summary>
        void ballmanager_EndOfShots()
        {
            // BallManager raises this after the last ball's Goal or MissedGoal, which have already
            // moved the game to CoolDown. CheckForGameEnded reads the flag when CoolDown ends.
            doNotShoot = true;
        }

        void ballmanager_MissedGoal()
        {
            // A ball the keeper held also ends here when it dies. Its missed sound has already
            // played, and playMissedGoalSound skips this second one.
            score.Miss();
            playMissedGoalSound();
            popupManager.ShowMissedPopUps();
            playercontroller.Sulk();
            currentstate = GameState.cooldown;
        }

        void ballmanager_Goal(bool chipsBagHit)
        {
            // Points depend on the level that the opponent marker set; see ScoreManager.Goal.
            score.Goal(chipsBagHit);
            playGoalSound();
            popupManager.ShowPopups(chipsBagHit);
            playercontroller.Celebrate();
            guiSectionForInGame.setScore(score.Score);
            currentstate = GameState.cooldown;
        }

        /// <summary>
        /// A save: the missed sound plays now, and not again when the ball dies a miss.
        /// </summary>
        void ballmanager_CaughtByGoalKeeper()
        {
            playMissedGoalSound(true);
        }
        #endregion

        private void UpdateFacebookIcon(float deltaTime)
        {
            // Counts down only while a status is shown, and clears it once on crossing zero, so
            // the icon goes 3.5 seconds after an upload.
            if (timeToHideFacebookStatus <= 0)
                return;
            timeToHideFacebookStatus -= deltaTime;
            if (timeToHideFacebookStatus <= 0)
                guiSectionForInGame.ShowFacebookStatus(FacebookStatus.None);
        }

        public void DebugRender()
        {
            // Draws the label of whichever inner state is current; a state that is not an
            // IGameState draws nothing.
            IGameState state = machine.FindState(machine.CurrentState) as IGameState;
            if (state != null)
                state.DebugRender();
        }

        /// <summary>
        /// Builds a new game (dropping one still left, e.g. paused): the AR markers, the goal,
        /// keeper, defenders, player and balls, hidden until the markers are seen.
        /// </summary>
        public void Initialize(int FilteringBufferSize)
        {
            if (gameStarted)
                EndGame();
            // Input flags start clear, so no press from an earlier game carries over.
            isPaused = false;
            doNotShoot = false;
            isMouseDown = false;
            startShoot = false;
            pauseWhileBallButtonUp = false;

            // The filtering AR controller gets Main's FilteringBufferSize, and the marker manager
            // reads its markers through that controller.
            arController = new BRIVETO.AR.FilteringARController();
            arController.Initialize(BRIVETO.AR.ARManager.Instance, FilteringBufferSize);
            arMarkersManager = new ARMarkersManager();
            arMarkersManager.InitializeFootballMarkers(arController);
            arMarkersManager.OnCalibrationStarted += arMarkersManager_OnCalibrationStarted;
            arMarkersManager.OnCalibrationEnded += arMarkersManager_OnCalibrationEnded;
            arMarkersManager.OnAllMarkersDetected += arMarkersManager_OnAllMarkersDetected;
            arMarkersManager.OnOpponentMarkerNotDetected += arMarkersManager_MarkerNotDetected;
            arMarkersManager.OnOpponentMarkerChanged += arMarkersManager_OnOpponentMarkerChanged;
            arMarkersManager.OnPlayerMarkerChanged += arMarkersManager_OnPlayerMarkerChanged;
            arMarkersManager.GameModeChanged += arMarkersManager_GameModeChanged;
            arMarkersManager.OnMultiOpponentMarkerDetection += arMarkersManager_OnMultiOpponentMarkerDetection;

            scene = new Scene();
            PrefabManager prefabs = PrefabManager.Instance;

            // The goal is built first because the keeper, defenders and player place themselves
            // from goalObject.
            goalController = new GoalController();
            goalController.Initialize(scene, arController, arMarkersManager);
            goalieController = new GoalKeeper();
            goalieController.Initialize(scene, goalController, arMarkersManager);
            defenderController = new DefendersController();
            defenderController.Initialize(scene, goalController, arMarkersManager);

            player = UnityEngine.Object.Instantiate(prefabs.PlayerPrefab);
            // The tag must be set before ShootingController initializes, because it finds the
            // player by this tag.
            player.tag = "Player";
            player.transform.position = Vector3.zero;
            // The player stands at the origin looking at the goal, which GoalController placed ten
            // units along z.
            player.transform.LookAt(goalController.goalObject.transform.position);
            GameObject flame = UnityEngine.Object.Instantiate(prefabs.FlamePrefab);
            flame.transform.parent = player.transform;
            flame.transform.localPosition = Vector3.zero;

            playercontroller = new ShootingController();
            // The editor preference chooses whether the camera or the player marker aims the shot.
            if (Preferences.Instance.EditorTargetingMethod == Preferences.Targeting.CameraTargeting)
                playercontroller.InitializeWithCameraTargeting(this, scene, arController, goalController);
            else
                playercontroller.InitializeWithMarkerTargeting(this, scene, arController, goalController);

            ballmanager = new BallManager();
            // NumberOfShots is set before the score arrays and the GUI ball count are sized from
            // it.
            ballmanager.NumberOfShots = Preferences.Instance.NumberOfShotsPerGame;
            ballmanager.Initialize(player.transform, goalieController, goalController, main.gui, scene);
            ballmanager.Goal += ballmanager_Goal;
            ballmanager.MissedGoal += ballmanager_MissedGoal;
            ballmanager.EndOfShots += ballmanager_EndOfShots;
            ballmanager.CaughtByGoalKeeper += ballmanager_CaughtByGoalKeeper;
            // The burning-ball effect, shown only while a press is held.
            ballFlame = UnityEngine.Object.Instantiate(prefabs.BallFramePrefab);
            ballFlame.SetActive(false);

            score = new ScoreManager(ballmanager.NumberOfShots);
            // The level starts from the opponent marker seen at this moment;
            // arMarkersManager_OnOpponentMarkerChanged updates it later.
            score.CurrentLevel = arMarkersManager.OpponentMarkerType;

            mouseTransform = new GameObject("MouseTrail");
            mouseTrail = new Trail();
            // 10 points, 0.02 wide, drawn with an additive particle material.
            mouseTrail.Initialize(mouseTransform.transform, 10, 0.02f, new Material(Shader.Find("Particles/Additive")));
            mouseTrail.InitTrail();
            mouseTrail.Hide();

            // The GUI section is built once per FootballGame and reused by later games; the popups
            // get a new manager for each game.
            if (!guiSectionForInGameInitialized)
            {
                guiSectionForInGame = new InGameFootballGUISection();
                guiSectionForInGame.Initialize(main, main.gui, main.AssetDBManager);
                guiSectionForInGameInitialized = true;
            }
            popupManager = new PopupManager(guiSectionForInGame);
            // The score shows 0, with one ball icon per shot.
            guiSectionForInGame.setScore(0);
            guiSectionForInGame.ShowBalls(ballmanager.NumberOfShots);

            InitializeSound();
            // Everything stays hidden until NotReady sees all markers and calls ShowScene.
            ShowCharacters(false);

            // NotReady waits on this first flag, which only arMarkersManager_OnAllMarkersDetected
            // clears.
            pausePlayingTillAllMarkersDetected = true;
            pausePlayingTillOneOpponentMarkersDetected = false;
            pausePlayingTillPlayerDetected = false;
            pauseMarkerManager = false;
            arMarkersManager.Start();
            // Set last, because Update does nothing until it is true.
            gameStarted = true;
        }

        /// <summary>
        /// Drops the game's objects and lets the markers go.
        /// </summary>
        private void EndGame()
        {
            // Cleared first, so Update stops touching the objects destroyed below.
            gameStarted = false;
            machine.State = GameState.GameEnded;
            StopSounds();
            ballmanager.Exit();
            mouseTrail.Kill();
            UnityEngine.Object.Destroy(mouseTransform);
            UnityEngine.Object.Destroy(ballFlame);
            UnityEngine.Object.Destroy(player);
            UnityEngine.Object.Destroy(goalController.goalObject);
            UnityEngine.Object.Destroy(goalieController.goalkeeperObject);
            UnityEngine.Object.Destroy(defenderController.DefendersObject);
            arMarkersManager.Stop();
            arMarkersManager.RemoveMarkers();
        }

        /// <summary>
        /// Shows or hides the goal, keeper, defenders, player, ball and chips pack.
        /// </summary>
        private void ShowCharacters(bool visible)
        {
            // Balls are not shown or hidden here. Showing goes through BallManager.Enter, and
            // hiding leaves the balls alone.
            goalController.goalObject.SetActive(visible);
            goalieController.goalkeeperObject.SetActive(visible);
            defenderController.DefendersObject.SetActive(visible);
            player.SetActive(visible);
            if (visible)
                ballmanager.Enter();
            else
            {
                ballmanager.chipsPack.SetActive(false);
                ballFlame.SetActive(false);
            }
        }

        #region State_Implementation
        bool isEntered = false;
        /// <summary>
        /// First inner state: it shows the place-markers prompt and waits for all markers, then
        /// shows the scene and moves on to ReadyToShoot.
        /// </summary>
        class NotReady : IState, IGameState
        {
            FootballGame parent;
            public NotReady(FootballGame parent)
            {
                this.parent = parent;
            }

            public void Entered()
            {
                parent.guiSectionForInGame.ShowPlaceAllMarkers();
            }

            public void Update(float deltaTime)
            {
                if (parent.pausePlayingTillAllMarkersDetected)
                    return;
                parent.ShowScene();
                parent.currentstate = GameState.ready;
            }

            public void Exited()
            {
                parent.guiSectionForInGame.HidePlaceAllMarkers();
            }

            public void DebugRender()
            {
                GUI.Label(new Rect(10, 10, 400, 20), "football: not ready, place all markers");
            }
        }
        #region ReadyToShootState

        bool guiSectionForInGameInitialized = false;
        bool guiSectionForHighScoreInitialized = false;
        bool pausePlayingTillAllMarkersDetected = false;
        bool pausePlayingTillOneOpponentMarkersDetected = false;
        bool pausePlayingTillPlayerDetected = false;
        /// <summary>
        /// Set by EndOfShots after the last ball dies. It blocks new presses and makes
        /// CheckForGameEnded end the game.
        /// </summary>
        bool doNotShoot = false;
        /// <summary>
        /// Direction of the last drag in whole degrees: 0 is straight up the screen, and positive
        /// is to the right. Shooting turns it into the curves.
        /// </summary>
        int chosenAngle;
        /// <summary>
        /// Entered lays the next ball and idles the player; Update turns a press and its release
        /// into startShoot.
        /// </summary>
        class ReadyToShoot : IState, IGameState
        {
            FootballGame parent;

            public ReadyToShoot(FootballGame parent)
            {
                this.parent = parent;
            }

            public void Entered()
            {
                parent.startShoot = false;
                parent.isMouseDown = false;
                // No ball is laid once every shot is used, or while no ball is dead.
                parent.ballmanager.ActivateIdleBall();
                parent.playercontroller.Idle();
            }

            /// <summary>
            /// A press starts the run-up; its release shoots, unless the markers are lost (the
            /// game waits for them), the drag was too short or a pause came in between.
            /// </summary>
            public void Update(float deltaTime)
            {
                if (parent.pausePlayingTillAllMarkersDetected || parent.pausePlayingTillOneOpponentMarkersDetected || parent.pausePlayingTillPlayerDetected || parent.doNotShoot)
                {
                    // A press held when play stops is dropped, which undoes its run-up and
                    // effects.
                    if (parent.isMouseDown)
                        parent.CancelShot();
                    return;
                }

                if (Input.GetMouseButtonDown(0))
                    parent.onMouseDown();

                if (parent.isMouseDown)
                {
                    // Read by Shooting.Entered for the drag length, and shown by DebugRender.
                    parent.lastMagnitude = (Input.mousePosition - parent.mouseDownPosition).magnitude;
                    // The drag also ends if the button is no longer held, so a release missed
                    // between frames, for example during a pause, still ends it.
                    if (Input.GetMouseButtonUp(0) || !Input.GetMouseButton(0))
                        parent.UpdateShooting();
                }

                // UpdateShooting sets startShoot in this same update, so the kick starts in the
                // frame of the release.
                if (parent.startShoot)
                    parent.currentstate = GameState.shooting;
            }

            public void Exited()
            {
            }

            public void DebugRender()
            {
                GUI.Label(new Rect(10, 10, 400, 20), "football: ready to shoot, drag " + parent.lastMagnitude.ToString("0"));
            }
        }

        /// <summary>
        /// isMouseDown means a press is being dragged; startShoot means its release was long enough
        /// to kick.
        /// </summary>
        bool startShoot = false, isMouseDown = false;
        /// <summary>
        /// Where the press that starts the drag was, in screen pixels.
        /// </summary>
        Vector3 mouseDownPosition;
        /// <summary>
        /// A drag shorter than this, in pixels, is a click and does not shoot.
        /// </summary>
        const float minimumDragLength = 20;
        float lastMagnitude = 0;
        /// <summary>
        /// Press time in milliseconds of game time (Time.time), so the length of a drag can be
        /// worked out from the press and the release.
        /// </summary>
        double mousedownTimeStamp;
        System.DateTime epoch = new System.DateTime(1970, 1, 1);

        private void arMarkersManager_OnCalibrationStarted()
        {
            // In NotReady, the place-markers prompt is shown instead.
            if (pausePlayingTillAllMarkersDetected && machine.CurrentState != GameState.notready)
                guiSectionForInGame.ShowSearchingForMarkers();
        }

        private void arMarkersManager_OnCalibrationEnded()
        {
            guiSectionForInGame.HideSearchingForMarkers();
        }

        /// <summary>
        /// The markers are all seen (again): play goes on; the "searching" prompt goes after a
        /// moment; a new opponent marker changes the level.
        /// </summary>
        private void arMarkersManager_OnAllMarkersDetected(ARMarkersManager.MarkerType markerType)
        {
            pausePlayingTillAllMarkersDetected = false;
            pausePlayingTillOneOpponentMarkersDetected = false;
            pausePlayingTillPlayerDetected = false;
            timeBeforeRemoveMarkerMessage = timeToLiveBeforeRemoveMarkerMessage;
            // A non-player marker is handled as an opponent change, with the same type passed as
            // both old and new.
            if (markerType != ARMarkersManager.MarkerType.Player)
                arMarkersManager_OnOpponentMarkerChanged(markerType, markerType);
        }

        /// <summary>
        /// A marker is lost: play waits until all markers are seen again.
        /// </summary>
        private void arMarkersManager_MarkerNotDetected()
        {
            pausePlayingTillAllMarkersDetected = true;
            if (machine.CurrentState != GameState.notready)
                guiSectionForInGame.ShowSearchingForMarkers();
        }

        /// <summary>
        /// The opponent marker sets the level: its points and its defenders.
        /// </summary>
        private void arMarkersManager_OnOpponentMarkerChanged(ARMarkersManager.MarkerType oldMarkerType, ARMarkersManager.MarkerType newMarkerType)
        {
            // A level change mid-game counts from the next goal. It also rebuilds the defender
            // wall, which keeps its visibility.
            pausePlayingTillOneOpponentMarkersDetected = false;
            score.CurrentLevel = newMarkerType;
            defenderController.Reset(newMarkerType, scene);
        }

        private void arMarkersManager_OnPlayerMarkerChanged(bool detected)
        {
            // Losing the player marker holds play; finding it again resets marker detection.
            pausePlayingTillPlayerDetected = !detected;
            if (detected)
                resetCameraControllerMarker();
        }

        private void arMarkersManager_GameModeChanged(GameModes oldGameMode, GameModes newGameMode)
        {
            // Maps the game mode to an opponent level; the handler uses only the new type.
            if (newGameMode == GameModes.Challenging)
                arMarkersManager_OnOpponentMarkerChanged(ARMarkersManager.MarkerType.OpponentEasy, ARMarkersManager.MarkerType.OpponentChallenging);
            else if (newGameMode == GameModes.Extreme)
                arMarkersManager_OnOpponentMarkerChanged(ARMarkersManager.MarkerType.OpponentEasy, ARMarkersManager.MarkerType.OpponentExtreme);
            else
                arMarkersManager_OnOpponentMarkerChanged(ARMarkersManager.MarkerType.OpponentEasy, ARMarkersManager.MarkerType.OpponentEasy);
        }

        /// <summary>
        /// The player marker moves the AR camera again, and the markers' detection starts over.
        /// </summary>
        private void resetCameraControllerMarker()
        {
            arMarkersManager.Reset();
        }

        /// <summary>
        /// More than one opponent marker is in view: play waits until one is left.
        /// </summary>
        private void arMarkersManager_OnMultiOpponentMarkerDetection()
        {
            pausePlayingTillOneOpponentMarkersDetected = true;
        }

        private void ShowScene()
        {
            // Also hides any marker prompt, and starts the ambient loop if it is not already
            // playing.
            ShowCharacters(true);
            guiSectionForInGame.HidePlaceAllMarkers();
            guiSectionForInGame.HideSearchingForMarkers();
            PlaySounds();
        }

        /// <summary>
        /// The press that starts a shot: the run-up, the charged ambient sound, the burning ball
        /// and the finger's trail.
        /// </summary>
        void onMouseDown()
        {
            isMouseDown = true;
            mouseDownPosition = Input.mousePosition;
            // Time.time is in seconds; times 1000 gives the milliseconds that Shooting.Entered
            // subtracts.
            mousedownTimeStamp = Time.time * 1000.0;
            lastMagnitude = 0;
            playercontroller.StartBackwardAnimation();
            ChargeAmbientSound();
            // 0.5 in front of the player, where BallManager lays the ready ball.
            ballFlame.transform.position = player.transform.position + player.transform.forward * 0.5f;
            ballFlame.SetActive(true);
            // The trail's object is moved to the finger first. Reset then collapses the trail
            // there, so no streak runs from its last place.
            UpdateMouseTrail();
            mouseTrail.Reset(mouseTransform.transform.position);
            mouseTrail.Show();
        }

        /// <summary>
        /// Drops a press that does not end in a shot.
        /// </summary>
        void CancelShot()
        {
            // Undoes every effect onMouseDown started; startShoot stays false, so no kick follows.
            isMouseDown = false;
            playercontroller.Idle();
            playercontroller.DisableFire();
            NormalAmbientSound();
            ballFlame.SetActive(false);
            mouseTrail.Hide();
        }
        #endregion

        #region ShootingState
        /// <summary>
        /// Entered makes the kick from the drag, and Update makes the defenders jump 0.2 seconds
        /// later. The state stays current until a goal or a miss moves the game to CoolDown.
        /// </summary>
        class Shooting : IState, IGameState
        {
            float force, hcurve, vcurve;
            FootballGame parent;

            public Shooting(FootballGame parent)
            {
                this.parent = parent;
            }

            /// <summary>
            /// The force comes from the drag's speed (its length over its time, a fast drag of
            /// one and a half screen heights a second being full force); the curves come from its
            /// direction: straight up the screen is straight at the target, sideways bends the
            /// ball off to that side and keeps it low.
            /// </summary>
            public void Entered()
            {
                // The drag's time in seconds, at least one frame, so the division below never uses
                // zero.
                float seconds = Mathf.Max((float)((Time.time * 1000.0 - parent.mousedownTimeStamp) / 1000.0), Time.deltaTime);
                // Example: on a screen 800 high, full force needs 1200 pixels a second. A
                // 300-pixel drag over 0.5 seconds gives 600 / 1200 = 0.5; anything faster than
                // 1200 is clamped to 1.
                force = Mathf.Clamp01(parent.lastMagnitude / seconds / (Screen.height * 1.5f));
                // Example: 0 degrees gives hcurve 0 and vcurve 1, so no miss. 90 degrees gives
                // hcurve 1 and vcurve 0, which BallScript.Shoot turns into a 3-unit side miss and
                // a -0.5 height miss.
                hcurve = Mathf.Sin(parent.chosenAngle * Mathf.Deg2Rad);
                vcurve = Mathf.Cos(parent.chosenAngle * Mathf.Deg2Rad);

                parent.playercontroller.Shoot(force, hcurve, vcurve);
                parent.ballmanager.Shoot(force, hcurve, vcurve, parent.playercontroller.Target);
                // The first kick makes CurrentShot 1, which strikes ball icon 0.
                parent.guiSectionForInGame.KillOneAmmunitionBall(parent.ballmanager.CurrentShot - 1);
                parent.NormalAmbientSound();
                parent.ballFlame.SetActive(false);
                parent.mouseTrail.Hide();
                parent.startShoot = false;
                defendersJumped = false;
                // Added to DefenderScript's own 0.1 to 0.4 second delay, this makes each defender
                // leave the ground 0.3 to 0.6 seconds after the kick.
                timeForDefendersToJump = 0.2f;
            }

            bool defendersJumped = false;
            float timeForDefendersToJump;

            public void Update(float deltaTime)
            {
                timeForDefendersToJump -= deltaTime;
                if (!defendersJumped && timeForDefendersToJump <= 0)
                {
                    parent.defenderController.Jump();
                    defendersJumped = true;
                }
            }

            public void Exited()
            {
            }

            public void DebugRender()
            {
                GUI.Label(new Rect(10, 10, 400, 20), "football: shooting, force " + force.ToString("0.00") + " curves " + hcurve.ToString("0.00") + ", " + vcurve.ToString("0.00"));
            }
        }
        #endregion

        #region CoolDown
        /// <summary>
        /// Two seconds after a goal or miss, hands over to CheckForGameEnded, which either goes
        /// back to ReadyToShoot or ends the game.
        /// </summary>
        class CoolDown : IState, IGameState
        {
            FootballGame parent;

            float statetime = 0;
            float timeleft;

            public CoolDown(FootballGame parent)
            {
                this.parent = parent;
            }

            public void Entered()
            {
                statetime = 0;
                timeleft = 2;
            }

            public void Update(float deltaTime)
            {
                statetime += deltaTime;
                timeleft -= deltaTime;
                if (timeleft <= 0)
                    parent.CheckForGameEnded();
            }

            public void Exited()
            {
            }

            public void DebugRender()
            {
                GUI.Label(new Rect(10, 10, 400, 20), "football: cool down " + timeleft.ToString("0.0"));
            }
        }
        #endregion

        #endregion

        public void Update(float deltaTime)
        {
            if (!gameStarted)
                return;
            UpdateFacebookIcon(deltaTime);
            // The marker manager is not stepped while the game is paused.
            if (!pauseMarkerManager)
                arMarkersManager.Update(deltaTime);
            machine.Update(deltaTime);
            // Checked again because CheckForGameEnded, run inside machine.Update, can end the game
            // and destroy the objects UpdateGame would touch.
            if (gameStarted)
                UpdateGame(deltaTime);
        }

        private void UpdateGame(float deltaTime)
        {
            goalController.Update();
            goalieController.Update();
            defenderController.Update();
            // Refreshes Target every frame, ready for the next kick.
            playercontroller.update();
            ballmanager.Update();
            popupManager.update();
            guiSectionForInGame.Update(deltaTime);
            updateSound(deltaTime);
            if (isMouseDown)
                UpdateMouseTrail();

            // Hides the searching prompt 1.5 seconds after all markers are seen again.
            if (timeBeforeRemoveMarkerMessage > 0)
            {
                timeBeforeRemoveMarkerMessage -= deltaTime;
                if (timeBeforeRemoveMarkerMessage <= 0)
                    guiSectionForInGame.HideSearchingForMarkers();
            }
        }

        /// <summary>
        /// The trail follows the finger, just in front of the AR camera.
        /// </summary>
        private void UpdateMouseTrail()
        {
            Camera camera = Camera.main;
            if (camera == null)
                return;
            Vector3 mouse = Input.mousePosition;
            // One unit beyond the near clip plane, so the trail sits just in front of the camera.
            mouseTransform.transform.position = camera.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, camera.nearClipPlane + 1));
            Vector3 drag = mouse - mouseDownPosition;
            // The drag since the press, in screen pixels, turned into a world direction across the
            // camera's view; at the moment of the press it is zero.
            Vector3 direction = (camera.transform.right * drag.x + camera.transform.up * drag.y).normalized;
            mouseTrail.Update(camera.transform.forward, direction);
        }

        /// <summary>
        /// After the last shot the score is saved and Main shows it; otherwise the next ball.
        /// </summary>
        private void CheckForGameEnded()
        {
            // Shots are left, so the game goes back to ReadyToShoot for the next ball.
            if (!doNotShoot)
            {
                currentstate = GameState.ready;
                return;
            }

            // Stars are passed as 0; HighScore keeps GoalScore and ChipsBagScore as First and
            // Second.
            main.soccerHighScore.addScore(score.Score, 0, score.GoalScore, score.ChipsBagScore);
            main.soccerHighScore.SaveScores();
            EndGame();
            // EndGame runs before the switch, so FootballGame.Exited then finds gameStarted false
            // and does nothing more.
            main.machine.State = Main.States.PlayerScore;
        }

        /// <summary>
        /// The release: a drag long enough shoots, in the direction it went (chosenAngle, in
        /// degrees from straight up the screen, right positive).
        /// </summary>
        private void UpdateShooting()
        {
            // Set by PauseGame when the pause came during a press; the release after it only
            // cancels.
            if (pauseWhileBallButtonUp)
            {
                pauseWhileBallButtonUp = false;
                CancelShot();
                return;
            }

            Vector3 drag = Input.mousePosition - mouseDownPosition;
            lastMagnitude = drag.magnitude;
            // A drag under 20 pixels is a tap, not a shot.
            if (lastMagnitude < minimumDragLength)
            {
                CancelShot();
                return;
            }
            isMouseDown = false;
            // Atan2(x, y) measures from straight up: a drag of (100, 100) gives 45, (-100, 0)
            // gives -90, and straight down gives 180.
            chosenAngle = Mathf.RoundToInt(Mathf.Atan2(drag.x, drag.y) * Mathf.Rad2Deg);
            startShoot = true;
        }

        /// <summary>
        /// Entering starts a new game (waiting for the markers), or goes on with the paused one.
        /// </summary>
        public void Entered()
        {
            // A paused game keeps gameStarted true, so it is not rebuilt here.
            if (!gameStarted)
                Initialize(main.FilteringBufferSize);
            isEntered = true;
            guiSectionForInGame.Entered();

            if (!isPaused)
                currentstate = GameState.notready;
            else
            {
                isPaused = false;
                pauseMarkerManager = false;
                main.pauseMarkerManager = false;
                main.IsGamePaused = false;
                ballmanager.ResumeGame();
                // While the inner machine is still in NotReady, the scene stays hidden until the
                // markers are seen.
                if (machine.CurrentState != GameState.notready)
                {
                    ShowCharacters(true);
                    PlaySounds();
                }
            }
        }

        private void InitializeSound()
        {
            // The sound sources are added to Main's GameObject once and reused by later games.
            if (AmbientSound != null)
                return;
            AmbientSound = main.gameObject.AddComponent<AudioSource>();
            AmbientSound.clip = main.FootballAmbientSound;
            AmbientSound.loop = true;
            MissedSound = main.gameObject.AddComponent<AudioSource>();
            MissedSound.clip = main.FootballMissedSound;
            GoalSound = main.gameObject.AddComponent<AudioSource>();
            GoalSound.clip = main.FootballGoalSound;

            NormalAmbientSoundVolume = 0.5f;
            ChargedAmbientSoundVolume = 1;
            AmbientSoundLerpFactor = 2;
            TargetAmbientSoundVolume = NormalAmbientSoundVolume;
            AmbientSound.volume = NormalAmbientSoundVolume;
        }

        float NormalAmbientSoundVolume;
        float ChargedAmbientSoundVolume;
        float TargetAmbientSoundVolume;
        float AmbientSoundLerpFactor;
        AudioSource AmbientSound;
        AudioSource MissedSound;
        AudioSource GoalSound;

        private void updateSound(float deltaTime)
        {
            // Moves 2 × deltaTime of the remaining gap each frame, about 3% at 60 frames a second;
            // the clamp stops a long frame from overshooting.
            AmbientSound.volume = Mathf.Lerp(AmbientSound.volume, TargetAmbientSoundVolume, Mathf.Clamp01(AmbientSoundLerpFactor * deltaTime));
        }

        void ChargeAmbientSound()
        {
            TargetAmbientSoundVolume = ChargedAmbientSoundVolume;
        }

        void NormalAmbientSound()
        {
            TargetAmbientSoundVolume = NormalAmbientSoundVolume;
        }

        public void playGoalSound()
        {
            GoalSound.Play();
        }

        public void playMissedGoalSound()
        {
            // Skips one play after a save, whose sound came from the overload below.
            if (DoNotPlayNextTime)
            {
                DoNotPlayNextTime = false;
                return;
            }
            MissedSound.Play();
        }

        public void playMissedGoalSound(bool doNotPlayNextTime)
        {
            // Plays now and, when passed true, mutes the next plain call.
            MissedSound.Play();
            DoNotPlayNextTime = doNotPlayNextTime;
        }

        bool DoNotPlayNextTime;

        private void StopSounds()
        {
            AmbientSound.Stop();
            MissedSound.Stop();
            GoalSound.Stop();
        }

        private void PlaySounds()
        {
            // Not restarted if it is already looping.
            if (!AmbientSound.isPlaying)
                AmbientSound.Play();
        }

        bool pauseMarkerManager;

        /// <summary>
        /// Leaving for the pause menu keeps the game (see PauseGame); leaving otherwise ends it.
        /// </summary>
        public void Exited()
        {
            // The GUI section's exit runs even when no game was started.
            isEntered = false;
            if (guiSectionForInGame != null)
                guiSectionForInGame.Exited();
            if (!gameStarted)
                return;
            // A paused game keeps its objects and only goes quiet.
            if (isPaused)
            {
                StopSounds();
                return;
            }
            EndGame();
        }

        /// <summary>
        /// Holds the game (balls, markers, sounds), hiding the characters if asked; entering
        /// the game state again goes on. A press still held is dropped on its release.
        /// </summary>
        public void PauseGame(bool hideCharacters)
        {
            if (!gameStarted)
                return;
            // Main calls this before leaving the football state, so Exited finds isPaused set and
            // keeps the game.
            isPaused = true;
            pauseMarkerManager = true;
            main.pauseMarkerManager = true;
            main.IsGamePaused = true;
            // UpdateShooting cancels the held press on its release.
            if (isMouseDown)
                pauseWhileBallButtonUp = true;
            ballmanager.PauseGame();
            StopSounds();
            if (hideCharacters)
                ShowCharacters(false);
        }

        /// <summary>
        /// Ends the paused game (the pause screen's main menu): its objects go and the markers are let go.
        /// </summary>
        public void EndPausedGame()
        {
            // Clears every pause flag, here and in Main, before ending, so a later Entered starts
            // a new game.
            isPaused = false;
            pauseMarkerManager = false;
            main.pauseMarkerManager = false;
            main.IsGamePaused = false;
            if (gameStarted)
                EndGame();
        }

        bool isPaused;

    }
}
