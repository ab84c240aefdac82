/*
 * Turns the detection of one player marker and three opponent markers into difficulty changes and
 * notifications. Initialize maps four markers to the Player, Easy, Challenging and Extreme roles
 * in list order, and Update passes the frame time to UpdateMarkersDetectionStatus. That method
 * tracks absence time, counts the updates in which each opponent is seen and, once didCalibrate is
 * set, commits a difficulty when a count passes 50. A commit clears all counts and may raise the
 * mode, player and opponent events. Separate helpers cycle through candidate thresholds or pick
 * the median one.
 */
#region

using System;
using System.Collections.Generic;
using AR.Common;
using BRIVETO.AR;
using UnityEngine;

#endregion

namespace JALDETO
{
    class ARMarkersManager
    {
        /// <summary>
        /// Opponent-change handlers receive the previous opponent role and the role that replaced
        /// it.
        /// </summary>
        public delegate void ARMarkerChangeMessage(MarkerType oldMarkerType, MarkerType newMarkerType);

        public delegate void ARMarkerManagerMessage();

        public delegate void ARMarkerMessage(MarkerType markerType);

        public delegate void CalibrationEventHandler();

        /// <summary>
        /// Handlers receive the mode in effect before the change and the mode being switched to.
        /// </summary>
        public delegate void GameModeChangedHandler(GameModes oldGameMode, GameModes newGameMode);

        /// <summary>
        /// The flag tells handlers whether the player marker is seen; this class only ever passes
        /// true.
        /// </summary>
        public delegate void MarkerChangedHandler(bool detected);

        #region Variables
        /// <summary>
        /// A counter must exceed 50, so 51 counted updates are needed, which is about 1.7 s at 30
        /// updates per second.
        /// </summary>
        private const int FramesCountToRaiseOpponentMarkerChangedEvent = 50;

        /// <summary>
        /// Used to run the controller's Update on Start, to remove markers and to receive the
        /// median threshold.
        /// </summary>
        protected IARController ARController;
        /// <summary>
        /// Sorted by role, so iteration goes Player, Easy, Challenging, Extreme.
        /// </summary>
        protected SortedDictionary<MarkerType, Marker> Markers;
        /// <summary>
        /// Keeps the previous update's result so the moment when all markers become visible can be
        /// caught.
        /// </summary>
        protected bool IsAllMarkersDetected;
        /// <summary>
        /// Seconds counted toward opponent absence, compared with MarkerAbsenceTime to decide
        /// IsAllMarkersDetected.
        /// </summary>
        protected float OpponentMarkerTimeSinceLastDetected;
        /// <summary>
        /// Seconds since the player marker was last seen; reset to 0 on every update in which it is
        /// detected.
        /// </summary>
        protected float PlayerMarkerTimeSinceLastDetected;
        protected float MultiOpponentMarkerTimeSinceLastDetected;
        /// <summary>
        /// When this is true at commit time, the game mode and player events are raised and the
        /// flag is cleared, so they fire once for each time it is set.
        /// </summary>
        bool isPlayerChangeDetected;
        /// <summary>
        /// Backs GameMode; it changes immediately on detection when not calibrating, and again when
        /// a difficulty is committed.
        /// </summary>
        GameModes gameMode;
        //variables to check wich marker has been detected at and after  50 frames at gameStart
        int FramesCountForEasyOpponentMarker = 0;
        /// <summary>
        /// Each counter counts the updates in which its opponent is seen; all three return to 0
        /// whenever any one of them is committed, and on Reset.
        /// </summary>
        int FramesCountForChallengingOpponentMarker = 0;
        int FramesCountForExtremeOpponentMarker = 0;
        //variables to control switching to another threshold value every 3 seconds if no opponent Marker has been detected in the current threshold.
        float TimeInSecondToSwitchToAnotherThresholdValue = 3f;
        /// <summary>
        /// Seconds accumulated at the current threshold index; reaching 3 advances the index and
        /// sets this back to 0.
        /// </summary>
        float CurrentTimeInSecondsToSwitchToAnotherThresholdValue = 0;
        /// <summary>
        /// Index into BestDetectedThresholdValues that steps from 0 to 8 and then wraps to 0.
        /// </summary>
        int CurrentBestDetectedThresholdValueIndex = 0;
        //variables for automatic calibration
        bool didCalibrate = false;
        /// <summary>
        /// While this is true, seeing an opponent still counts updates but leaves gameMode
        /// unchanged.
        /// </summary>
        bool calibrating = false;
        /// <summary>
        /// The calibrating value the last update announced through the calibration events.
        /// </summary>
        bool wasCalibrating = false;
        int thresholdFrames = 0;
        int totalThresholdFrames = 0;
        /// <summary>
        /// switchToAverageThresholdValue sorts this list in place and picks its middle entry.
        /// </summary>
        List<int> thresholdList = new List<int>();
        bool easyMarker = false;
        bool challengingMarker = false;
        bool extremeMarker = false;
        int originalThreshold = 60;
        /// <summary>
        /// Nine candidate thresholds in the order they are tried; being static, the array is shared
        /// by every instance, and each Initialize replaces it with the single value 60.
        /// </summary>
        protected static int[] BestDetectedThresholdValues =
        {
            10, 30, 60, 90, 100, 50, 180, 130, 160
        };

        private CalibrationEventHandler onCalibrationStarted;
        private CalibrationEventHandler onCalibrationEnded;
        /// <summary>
        /// Each backing delegate stays null until a handler is added, which is why every raise
        /// checks for null first.
        /// </summary>
        private ARMarkerMessage OnAllMarkersDetectedEvent;
        private ARMarkerChangeMessage OnOpponentMarkerChangedEvent;
        private ARMarkerManagerMessage _OnMultiOpponentMarkerDetection;
        private ARMarkerManagerMessage _OnOpponentMarkerNotDetected;
        private MarkerChangedHandler onPlayerMarkerChanged;
        private GameModeChangedHandler onGameModeChanged;

        /// <summary>
        /// Order matters: Initialize assigns roles by incrementing from Player, and the commit
        /// branches compare roles with &lt;, so Player &lt; Easy &lt; Challenging &lt; Extreme.
        /// </summary>
        public enum MarkerType
        {
            Player,
            OpponentEasy,
            OpponentChallenging,
            OpponentExtreme
        }

        #region Events
        /// <summary>
        /// Adding and removing handlers locks on the delegate's Type object, so the lock is shared
        /// by all instances and by any other code that locks that type; raising events takes no
        /// lock.
        /// </summary>
        public event CalibrationEventHandler OnCalibrationStarted
        {
            add { lock (typeof(CalibrationEventHandler)) { onCalibrationStarted += value; } }
            remove { lock (typeof(CalibrationEventHandler)) { onCalibrationStarted -= value; } }
        }

        public event CalibrationEventHandler OnCalibrationEnded
        {
            add { lock (typeof(CalibrationEventHandler)) { onCalibrationEnded += value; } }
            remove { lock (typeof(CalibrationEventHandler)) { onCalibrationEnded -= value; } }
        }

        public event ARMarkerMessage OnAllMarkersDetected
        {
            add { lock (typeof(ARMarkerMessage)) { OnAllMarkersDetectedEvent += value; } }
            remove { lock (typeof(ARMarkerMessage)) { OnAllMarkersDetectedEvent -= value; } }
        }

        public event ARMarkerChangeMessage OnOpponentMarkerChanged
        {
            // This accessor locks on the ARMarkerManagerMessage type rather than its own delegate
            // type, so it shares a lock with the multi-opponent and not-detected events.
            add { lock (typeof(ARMarkerManagerMessage)) { OnOpponentMarkerChangedEvent += value; } }
            remove { lock (typeof(ARMarkerManagerMessage)) { OnOpponentMarkerChangedEvent -= value; } }
        }

        public event ARMarkerManagerMessage OnMultiOpponentMarkerDetection
        {
            add
            {
                lock (typeof(ARMarkerManagerMessage)) { _OnMultiOpponentMarkerDetection += value; }
            }
            remove
            {
                lock (typeof(ARMarkerManagerMessage)) { _OnMultiOpponentMarkerDetection -= value; }
            }
        }

        public event ARMarkerManagerMessage OnOpponentMarkerNotDetected
        {
            add { lock (typeof(ARMarkerManagerMessage)) { _OnOpponentMarkerNotDetected += value; } }
            remove { lock (typeof(ARMarkerManagerMessage)) { _OnOpponentMarkerNotDetected -= value; } }
        }


        public event MarkerChangedHandler OnPlayerMarkerChanged
        {
            add { lock (typeof(MarkerChangedHandler)) { onPlayerMarkerChanged += value; } }
            remove { lock (typeof(MarkerChangedHandler)) { onPlayerMarkerChanged -= value; } }
        }

        public event GameModeChangedHandler GameModeChanged
        {
            add { lock (typeof(GameModeChangedHandler)) { onGameModeChanged += value; } }
            remove { lock (typeof(GameModeChangedHandler)) { onGameModeChanged -= value; } }
        }
        #endregion
        #endregion

        #region Public Methods
        #region Initialization
        private static ARMarkersManager instance;

        /// <summary>
        /// The last manager created (ARMain reads it); the first read creates one if none exists yet.
        /// </summary>
        public static ARMarkersManager Instance { get { return instance ?? new ARMarkersManager(); } }

        public ARMarkersManager()
        {
            instance = this;
        }

        /// <summary>
        /// The first marker becomes Player and each following one the next role; each marker is
        /// registered with the controller, so the tracker sees it. Update reads all
        /// four roles, so a list with fewer than four markers makes it throw KeyNotFoundException.
        /// </summary>
        protected void Initialize(IARController arController, List<Marker> markers)
        {
            ARController = arController;
            Markers = new SortedDictionary<MarkerType, Marker>();
            var markerType = MarkerType.Player;
            foreach (var marker in markers)
            {
                Markers.Add(markerType, marker);
                ARController.AddMarker(marker);
                markerType++;
            }

            setBestDetectedThresholdValues(new int[] { 60 });
        }

        /// <summary>
        /// Registers the four football pattern files with ids from ARHelpers, in the role order
        /// Player, Easy, Challenging, Extreme.
        /// </summary>
        public void InitializeFootballMarkers(IARController arController)
        {
            Initialize(arController, new List<Marker>
                                                            {
                                                                new Marker(ARHelpers.GameObjectID.Player,
                                                                        "marker_plataforma_azul_pattern"),
                                                                new Marker(ARHelpers.GameObjectID.OpponentEasy,
                                                                        "marker_iniciante_pattern"),
                                                                new Marker(ARHelpers.GameObjectID.OpponentChallenging,
                                                                        "marker_safado_pattern"),
                                                                new Marker(ARHelpers.GameObjectID.OpponentExtreme,
                                                                        "marker_extremo_pattern")
                                                            });


            setBestDetectedThresholdValues(new int[] { 60 });
        }

        public void InitializeDanceMarkers(IARController arController)
        {
            Initialize(arController, new List<Marker>
                                                            {
                                                                new Marker(ARHelpers.GameObjectID.Player,
                                                                        "marker_dance_fever_plataforma"),
                                                                new Marker(ARHelpers.GameObjectID.OpponentEasy,
                                                                        "marker_dance_fever_easy"),
                                                                new Marker(ARHelpers.GameObjectID.OpponentChallenging,
                                                                        "marker_dance_fever_challenging"),
                                                                new Marker(ARHelpers.GameObjectID.OpponentExtreme,
                                                                        "marker_dance_fever_extreme")
                                                            });
            setBestDetectedThresholdValues(new int[] { 60 });
        }

        // Internal, because AR Tracker is not in the same DLL
        internal void RemoveMarkers()
        {
            // Each marker is removed through the controller, but the role table itself stays
            // filled.
            foreach (var pair in Markers)
            {
                ARController.RemoveMarker(pair.Value);
            }
        }
        #endregion

        /// <summary>
        /// Only Start and Stop write this flag in this class.
        /// </summary>
        public bool IsRunning { protected set; get; }

        public void Stop()
        {
            UnityEngine.Debug.Log("WAAA MARKERSMANAGER Stop");
            IsRunning = false;
        }

        public void Start()
        {
            UnityEngine.Debug.Log("WAAA MARKERSMANAGER Start firaminha........");
            // The controller updates once on the first Start; a repeated Start logs an error and
            // skips that update, and in both cases the manager ends up marked as running.
            if (!IsRunning)
            {
                ARController.Update();
            }
            else
            {
                UnityEngine.Debug.LogError("Gerenciador de marcadores em execução não precisa iniciar!");
            }

            IsRunning = true;
        }

        /// <summary>
        /// Returns the calibration state, the frame counts and the player-change flag to their
        /// starting values and sets the mode to Easy. The absence timers, the threshold index and
        /// the all-detected flag keep their values.
        /// </summary>
        public void Reset()
        {
            didCalibrate = false;
            calibrating = false;
            thresholdFrames = 0;
            totalThresholdFrames = 0;
            thresholdList = new List<int>();
            easyMarker = false;
            challengingMarker = false;
            extremeMarker = false;
            FramesCountForEasyOpponentMarker = 0;
            FramesCountForChallengingOpponentMarker = 0;
            FramesCountForExtremeOpponentMarker = 0;
            isPlayerChangeDetected = false;
            gameMode = GameModes.Easy;
        }

        public GameModes GameMode { private set { gameMode = value; } get { return gameMode; } }

        public void Update(float deltaTime)
        {
            UpdateMarkersDetectionStatus(deltaTime);
        }
        #endregion

        #region Update
        void UpdateMarkersDetectionStatus(float deltaTime)
        {
            // Snapshot of the previous update's combined state, used below to detect the change
            // from not all visible to all visible.
            var wereAllMarkersDetected = IsAllMarkersDetected;
            Markers[MarkerType.Player].IsDetected = true;

            if (Markers[MarkerType.Player].IsDetected)
            {
                PlayerMarkerTimeSinceLastDetected = 0f;
            }
            else
            {
                PlayerMarkerTimeSinceLastDetected += deltaTime;
                Markers[MarkerType.Player].IsDetected = false;
            }


            // The three opponent checks are independent, so several can count in one update; when
            // not calibrating, the last one seen sets gameMode, so Extreme beats Challenging,
            // which beats Easy.
            if (Markers[MarkerType.OpponentEasy].IsDetected) //Dificuldade de Vale
            {
                ++FramesCountForEasyOpponentMarker;
                if (!calibrating)
                    gameMode = GameModes.Easy;
                OpponentMarkerTimeSinceLastDetected = 0f;
                ++MultiOpponentMarkerTimeSinceLastDetected;
            }

            if (Markers[MarkerType.OpponentChallenging].IsDetected)//Dificuldade de Meia
            {
                ++FramesCountForChallengingOpponentMarker;
                if (!calibrating)
                    gameMode = GameModes.Challenging;
                OpponentMarkerTimeSinceLastDetected = 0f;
                ++MultiOpponentMarkerTimeSinceLastDetected;
            }

            if (Markers[MarkerType.OpponentExtreme].IsDetected)//// Dificuldade de Prazo
            {
                ++FramesCountForExtremeOpponentMarker;
                if (!calibrating)
                    gameMode = GameModes.Extreme;
                OpponentMarkerTimeSinceLastDetected = 0f;
                ++MultiOpponentMarkerTimeSinceLastDetected;
            }
            else if (!Markers[MarkerType.OpponentEasy].IsDetected && !Markers[MarkerType.OpponentChallenging].IsDetected)
            {
                OpponentMarkerTimeSinceLastDetected += deltaTime;
                MultiOpponentMarkerTimeSinceLastDetected = 0f;
            }




            // Both timers must stay within MarkerAbsenceTime. For example, with 0.5 s, a player
            // marker missing for 0.6 s makes this false, and with the default 0 any absence at all
            // does.
            IsAllMarkersDetected = PlayerMarkerTimeSinceLastDetected <= MarkerAbsenceTime &&
                                   OpponentMarkerTimeSinceLastDetected <= MarkerAbsenceTime;


            // True only on the update where the state turns from false to true, not on every
            // update while it stays true.
            var isDesiredChange = (wereAllMarkersDetected == false && IsAllMarkersDetected);
            if (isDesiredChange)
            {
                // Notifica usuário que ambos marcadores estão visíveis

                if (OnAllMarkersDetectedEvent != null)
                    OnAllMarkersDetectedEvent(OpponentMarkerType);
            }

            // The else-if chain checks Easy first, so if two counters pass 50 in the same update,
            // Easy wins.
            if (didCalibrate)
            {
                // For example, Easy seen in 51 updates gives 51 > 50, which commits Easy and
                // resets all three counters to 0.
                if (FramesCountForEasyOpponentMarker > FramesCountToRaiseOpponentMarkerChangedEvent)
                {
                    easyMarker = true;
                    challengingMarker = false;
                    extremeMarker = false;
                    if (isPlayerChangeDetected == true)
                    {
                        // GameMode is read before it is assigned below, so handlers see the mode
                        // being left.
                        if (onGameModeChanged != null)
                            onGameModeChanged(GameMode, GameModes.Easy);

                        if (onPlayerMarkerChanged != null)
                            onPlayerMarkerChanged(true);

                        //Deletar o marcador
                        isPlayerChangeDetected = false;

                    }
                    GameMode = GameModes.Easy;
                    FramesCountForEasyOpponentMarker = 0;
                    FramesCountForChallengingOpponentMarker = 0;
                    FramesCountForExtremeOpponentMarker = 0;

                    // The rising-edge test is repeated inside the commit, so the opponent events
                    // fire only when the commit falls in that same update.
                    if (wereAllMarkersDetected == false && IsAllMarkersDetected)
                    {
                        // Notifica usuário que ambos marcadores estão visíveis

                        if (OpponentMarkerType < MarkerType.OpponentEasy)
                        {

                            // The role comparison above means these events fire only when the
                            // recorded opponent ranks below the new one, for example Easy to
                            // Extreme but not Extreme to Easy.
                            if (_OnMultiOpponentMarkerDetection != null)
                                _OnMultiOpponentMarkerDetection();


                            if (OnOpponentMarkerChangedEvent != null)
                                OnOpponentMarkerChangedEvent(OpponentMarkerType, MarkerType.OpponentEasy);
                        }
                    }
                }
                else if (FramesCountForChallengingOpponentMarker > FramesCountToRaiseOpponentMarkerChangedEvent)
                {
                    easyMarker = false;
                    challengingMarker = true;
                    extremeMarker = false;
                    if (isPlayerChangeDetected == true)
                    {
                        if (onGameModeChanged != null)
                            onGameModeChanged(GameMode, GameModes.Challenging);

                        if (onPlayerMarkerChanged != null)
                            onPlayerMarkerChanged(true);

                        //Deletar o marcador
                        isPlayerChangeDetected = false;
                    }
                    GameMode = GameModes.Challenging;
                    FramesCountForEasyOpponentMarker = 0;
                    FramesCountForChallengingOpponentMarker = 0;
                    FramesCountForExtremeOpponentMarker = 0;

                    if (wereAllMarkersDetected == false && IsAllMarkersDetected)
                    {
                        // Notifica usuário que ambos marcadores estão visíveis

                        if (OpponentMarkerType < MarkerType.OpponentChallenging)
                        {

                            if (_OnMultiOpponentMarkerDetection != null)
                                _OnMultiOpponentMarkerDetection();


                            if (OnOpponentMarkerChangedEvent != null)
                                OnOpponentMarkerChangedEvent(OpponentMarkerType, MarkerType.OpponentChallenging);
                        }
                    }
                }
                else if (FramesCountForExtremeOpponentMarker > FramesCountToRaiseOpponentMarkerChangedEvent)
                {
                    easyMarker = false;
                    challengingMarker = false;
                    extremeMarker = true;
                    if (isPlayerChangeDetected == true)
                    {
                        if (onGameModeChanged != null)
                            onGameModeChanged(GameMode, GameModes.Extreme);

                        if (onPlayerMarkerChanged != null)
                            onPlayerMarkerChanged(true);

                        //Deletar o marcador
                        isPlayerChangeDetected = false;

                    }
                    GameMode = GameModes.Extreme;
                    FramesCountForEasyOpponentMarker = 0;
                    FramesCountForChallengingOpponentMarker = 0;
                    FramesCountForExtremeOpponentMarker = 0;

                    if (wereAllMarkersDetected == false && IsAllMarkersDetected)
                    {
                        // Notifica usuário que ambos marcadores estão visíveis

                        if (OpponentMarkerType < MarkerType.OpponentExtreme)
                        {

                            if (_OnMultiOpponentMarkerDetection != null)
                                _OnMultiOpponentMarkerDetection();


                            if (OnOpponentMarkerChangedEvent != null)
                                OnOpponentMarkerChangedEvent(OpponentMarkerType, MarkerType.OpponentExtreme);
                        }
                    }
                }
            }

            // The calibration events are raised on the update where calibrating turns on or off.
            if (calibrating != wasCalibrating)
            {
                wasCalibrating = calibrating;
                if (calibrating && onCalibrationStarted != null)
                    onCalibrationStarted();
                else if (!calibrating && onCalibrationEnded != null)
                    onCalibrationEnded();
            }
        }

        public float MarkerAbsenceTime { private get; set; }

        /// <summary>
        /// The opponent role passed to the all-detected and change events; the role order drives
        /// the &lt; checks in the commit branches.
        /// </summary>
        public MarkerType OpponentMarkerType { protected set; get; }

        public bool IsOpponentMarkerDetected { protected set; get; }

        public bool IsMultiOpponentMarkerDetected { protected set; get; }

        public bool IsPlayerMarkerDetected { protected set; get; }

        #region Switching To Another ThresholdValue
        /// <summary>
        /// switch from one threshold value to anonther every 3 seconds. This automatically runs if no marker has been detected yet in a specific threshold value.
        /// </summary>
        /// <param name="deltaTime"></param>
        protected void switchToAnotherThresholdValue(float deltaTime)
        {
            // At 60 updates per second about 180 calls reach 3 s; the index then either wraps from
            // 8 to 0 or moves up by one, and the timer restarts at 0, dropping any leftover time.
            CurrentTimeInSecondsToSwitchToAnotherThresholdValue += deltaTime;
            // if 3 seconds have passed switch to another Threshold based on the value of the index
            //the max value of the index is 8 (0..8 best Detected Threshold Values as the most [suitable])
            if (CurrentTimeInSecondsToSwitchToAnotherThresholdValue >= TimeInSecondToSwitchToAnotherThresholdValue)
            {
                if (CurrentBestDetectedThresholdValueIndex == 8)
                {
                    CurrentBestDetectedThresholdValueIndex = 0;

                }
                else
                {
                    ++CurrentBestDetectedThresholdValueIndex;
                }
                CurrentTimeInSecondsToSwitchToAnotherThresholdValue = 0;

            }
        }
        /// <summary>
        /// always runs to calculate the average threshold value.
        /// </summary>
        protected void switchToAverageThresholdValue()
        {
            // Sorts the list and takes the middle entry. For {90, 30, 60, 10} the sorted list is
            // {10, 30, 60, 90}, Count / 2 is 2 and 60 is chosen; an empty list throws
            // ArgumentOutOfRangeException.
            thresholdList.Sort();
            ARController.MarkerThreshold = thresholdList[thresholdList.Count / 2];
        }
        /// <summary>
        /// resets the switchToAnotherThresholdValue Variables when an opponent marker has been detected in the current threshold value.
        /// </summary>
        protected void resetSwitchToAnotherThresholdValueVariables()
        {
            // Both the timer and the index return to 0, so the next search starts again from the
            // first candidate.
            CurrentTimeInSecondsToSwitchToAnotherThresholdValue = 0;
            CurrentBestDetectedThresholdValueIndex = 0;
        }
        /// <summary>
        /// set the Threshold values to be swaped between at runtime.
        /// </summary>
        /// <param name="ThresholdValues"></param>
        public static void setBestDetectedThresholdValues(int[] ThresholdValues)
        {
            // Keeps a reference to the caller's array, so later changes to that array change the
            // candidates; because the field is static, all instances see the new values.
            BestDetectedThresholdValues = ThresholdValues;
        }
        /// <summary>
        /// load threshold values from the PlayerPrefs (keys BestDetectedThresholdValue0, 1, ...); with none saved the current values stay.
        /// </summary>
        public static void loadBestDetectedThresholdValuesFromPlayerPrefs()
        {
            var values = new List<int>();
            for (int i = 0; PlayerPrefs.HasKey("BestDetectedThresholdValue" + i); i++)
                values.Add(PlayerPrefs.GetInt("BestDetectedThresholdValue" + i));

            if (values.Count > 0)
                setBestDetectedThresholdValues(values.ToArray());
        }
        #endregion

        #endregion
    }
}
