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
        FacebookStandaloneManager.AuthSucceeded += () => UnityEngine.Debug.Log("Facebook: signed in");
        FacebookStandaloneManager.AuthFailed += error => UnityEngine.Debug.LogWarning("Facebook sign-in failed: " + error);
        FacebookStandaloneManager.ImageUploadSucceeded += () => UnityEngine.Debug.Log("Facebook: photo uploaded");
        FacebookStandaloneManager.ImageUploadFailed += error => UnityEngine.Debug.LogWarning("Facebook upload failed: " + error);
    }

    private void InitializeGUISystem()
    {
        // The GUI draws on the layer the GUI camera shows
        Camera guiCamera = GameObject.Find("GUICam").GetComponent<Camera>();
        for (int layer = 0; layer < 32; layer++)
            if ((guiCamera.cullingMask & (1 << layer)) != 0)
            {
                GuiManager.GuiLayer = layer;
                break;
            }

        gui = new GuiManager();
        gui.Initialize();

        // One asset database per language, both filled from the GUI assets
        AssetDatabase english = new AssetDatabase();
        english.initialize();
        FillAssetDatabase(english, "English", "Arabic");
        AssetDatabase arabic = new AssetDatabase();
        arabic.initialize();
        FillAssetDatabase(arabic, "Arabic", "English");

        AssetDBManager = new AssetDatabaseManager();
        AssetDBManager.Initialize(english);
        AssetDBManager.SetAssetDatabase(PlatformSelector.Platform.OSX, PlatformSelector.Language.Arabic, arabic);
        gui.AddAssetDatabaseManager(AssetDBManager);

        SnapshotSound = gameObject.AddComponent<AudioSource>();
        SnapshotSound.clip = GUIAssetManager.Instance.CameraClickSound;
    }

    /// <summary>
    /// Puts the GUI assets into the database of a language: a field named with the language (EnglishPLayButtonImage,
    /// PauseBackGroundArabic) under its name without it (PLayButtonImage, PauseBackGround); a field of no language
    /// under its own name, unless the language has its own asset by that name.
    /// </summary>
    private void FillAssetDatabase(AssetDatabase db, string language, string otherLanguage)
    {
        GUIAssetManager assets = GUIAssetManager.Instance;
        System.Reflection.FieldInfo[] fields = typeof(GUIAssetManager).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        HashSet<string> keys = new HashSet<string>();
        foreach (bool ownLanguage in new bool[] { true, false })
            foreach (System.Reflection.FieldInfo field in fields)
            {
                bool isOwn = field.Name.StartsWith(language) || field.Name.EndsWith(language);
                bool isOther = field.Name.StartsWith(otherLanguage) || field.Name.EndsWith(otherLanguage);
                if ((ownLanguage && !isOwn) || (!ownLanguage && (isOwn || isOther)))
                    continue;
                string key = ownLanguage ? field.Name.Replace(language, "") : field.Name;
                if (!keys.Add(key))
                    continue;
                object value = field.GetValue(assets);
                if (value is Texture2D)
                    db.setTexture(key, (Texture2D)value);
                else if (value is AudioClip)
                    db.setAudio(key, (AudioClip)value);
                else if (value is Font)
                    db.setFont(key, (Font)value);
            }
    }

    #region MonoBehavior_Methods
    private void Awake()
    {
        Instance = this;
        routines = new Queue<Func<IEnumerator>>();

        soccerHighScore = new HighScore();
        soccerHighScore.Initialize("Football", 3);
        danceHighScore = new HighScore();
        danceHighScore.Initialize("Dance", 3);

        AddFacebookListeners();
        InitializeGUISystem();

        machine = new StateMachine<States>();
        Menu menu = new Menu(this);
        menu.Initialize();
        machine.Add(States.Menu, menu);
        machine.Add(States.Help, new HelpState(this));
        machine.Add(States.FootballGame, new FootballGame(this));
        machine.Add(States.Pause, new Pause(this));
        machine.Add(States.Facebook, new FacebookState(this));
        machine.Add(States.PlayerScore, new PlayerScoreState(this));
        machine.Add(States.EndGame, new GameOver(this));
        machine.EnterState(States.Menu, 0);
    }

    #region UpdatingAndSceneManagement
    internal States LastState { set { machine.LastState = value; } }

    private void Update()
    {
        machine.Update(Time.deltaTime);
        gui.Update();

        while (routines.Count > 0)
            StartCoroutine(routines.Dequeue()());
    }

    /// <summary>
    /// Static, so it goes through Instance, and Awake must have set that first.
    /// </summary>
    public static void RunCoroutine(Func<IEnumerator> routine)
    {
        Instance.routines.Enqueue(routine);
    }

    public bool GUIDebug;

    #region GUI Management

    public GuiManager gui;

    private void OnGUI()
    {
        gui.UpdateOnGUI();

        if (GUIDebug)
        {
            gui.OnDebugGui();
            IGameState state = machine.FindState(machine.CurrentState) as IGameState;
            if (state != null)
                state.DebugRender();
        }
    }

    private void OnDestroy()
    {
        StopAllCoroutines();
        if (Instance == this)
            Instance = null;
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
        if (isGamePaused)
            return;
        savedState = machine.CurrentState;
        // Held before the switch: leaving the football state ends a game that is not paused
        ((FootballGame)machine.FindState(States.FootballGame)).PauseGame(true);
        machine.State = States.Pause;
    }

    public void OnSnapshot(IInteractiveObject obj)
    {
        SnapshotSound.Play();
        Screenshot.Instance.TakeScreenShot();
        ((FootballGame)machine.FindState(States.FootballGame)).PauseGame(true);
        machine.State = States.Facebook;
    }

    #endregion
    #endregion

    /// <summary>
    /// The state to go back to when the pause ends; Menu until a game is paused.
    /// </summary>
    States savedState = States.Menu;
    internal States SavedState { get { return savedState; } }
    bool isGamePaused = false;

    internal bool IsGamePaused { get { return isGamePaused; } set { isGamePaused = value; } }


    /// <summary>
    /// Written by game states so the marker manager is held along with the pause.
    /// </summary>
    bool markerManagerPaused;
    public bool pauseMarkerManager { set{markerManagerPaused=value;}}

    /// <summary>
    /// Only this class sets it; callers read it once Awake has run.
    /// </summary>
    public static Main Instance
    {
        get;
        private set;
    }
}
