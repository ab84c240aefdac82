using UnityEngine;
using System.Collections;
using JALDETO.ExtremeFootball;
using System.Collections.Generic;
using System;
using BRIVETO.AR;
using JALDETO.Gui;
using JALDETO.State;
using JALDETO.Gui.Multiplatform;
using JALDETO;


class Main : MonoBehaviour
{
    /// <summary>
    /// Definition of states, names must be unique, and in accordance with the JALDETO.xml
    /// </summary>
    public enum States
    {
        /// <summary>
        /// Order and names are used as state keys, so renaming one needs the matching JALDETO.xml
        /// entry to change.
        /// </summary>
        Menu,
        Help,
        FootballGame,
        DanceGame,
        Pause,
        Facebook,
        PlayerScore,
        EndGame
    }

    /// <summary>
    /// The state machine that handles all the states of the game
    /// </summary>
    public StateMachine<States> machine;

    /// <summary>
    /// Number of samples the AR filter averages; handed to FootballGame.Initialize.
    /// </summary>
    public int FilteringBufferSize;

    /// <summary>
    /// A set of helper functions to get the high scores of each game, all the saving and loading high scores goes through this
    /// object
    /// </summary>
    public HighScore soccerHighScore;

    /// <summary>
    /// A set of helper functions to get the high scores of each game, all the saving and loading high scores goes through this
    /// object
    /// </summary>
    public HighScore danceHighScore;

    // The buttons are called multiple times in a frame, and in response to this, stack the calls and turn off update function
    // once the stack is empty
    Queue<Func<IEnumerator>> routines;

    private void AddFacebookListeners()
    {
    }

    private void InitializeGUISystem()
    {
    }

    #region MonoBehavior_Methods
    private void Awake()
    {
    }

    #region UpdatingAndSceneManagement
    internal States LastState { set { machine.LastState = value; } }

    private void Update()
    {
    }

    /// <summary>
    /// Static, so it goes through Instance, and Awake must have set that first.
    /// </summary>
    public static void RunCoroutine(Func<IEnumerator> routine)
    {
    }

    public bool GUIDebug;

    #region GUI Management

    public GuiManager gui;

    private void OnGUI()
    {
    }

    private void OnDestroy()
    {
    }
    #endregion
    #endregion
    #endregion

    #region Sound Settings

    AudioSource SnapshotSound;

    #region Multiplatform Asset Database Manager
    /// <summary>
    /// The Asset Database manager is in charge of downloading the required assets
    /// </summary>
    public AssetDatabaseManager AssetDBManager;
    #endregion

    #region Football Ambient Sound Settings
    public AudioClip FootballAmbientSound;
    #endregion

    #region Football Game Sound Effect Settings
    public AudioClip FootballMissedSound;
    public AudioClip FootballGoalSound;
    #endregion

    #region Menu Sound Settings

    public AudioClip MainMenuAmbientSound;

    public AudioClip MainMenuFootballPLayMouseOverSound;
    public AudioClip MainMenuFootballPLayMouseDownSound;

    public AudioClip MainMenuDancePLayMouseOverSound;
    public AudioClip MainMenuDancePLayMouseDownSound;
    #endregion

    #region Dance Game Sound Settings

    public bool DanceGameUsesMouse;
    public AudioClip DanceMainSong;
    #endregion

    #endregion

    #region Facebook_ImagePosting_Events
    /// <summary>
    /// All the UI management goes here as well, the game state machine is updated in response to the buttons/links for 
    /// navigation between menus and starting games.
    /// </summary>
    #region Button_Pressed_Events
    public void OnGamePause(IInteractiveObject obj)
    {
    }

    public void OnSnapshot(IInteractiveObject obj)
    {
    }

    #endregion
    #endregion

    /// <summary>
    /// The state to go back to when the pause ends; Menu until a game is paused.
    /// </summary>
    States savedState = States.Menu;
    bool isGamePaused = false;

    internal bool IsGamePaused { set { isGamePaused = value; } }


    /// <summary>
    /// Written by game states so the marker manager is held along with the pause.
    /// </summary>
    bool pauseMarkerManager_;
    public bool pauseMarkerManager { set{pauseMarkerManager_=value;}}

    /// <summary>
    /// Only this class sets it; callers read it once Awake has run.
    /// </summary>
    public static Main Instance
    {
        get;
        private set;
    }
}
