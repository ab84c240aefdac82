/*
 * Main menu state. Initialize builds the GUI section, hooks up its buttons and creates the sounds;
 * it must run before Entered. Entered fills in both games' high scores and starts the looping
 * ambient sound. The football button starts the football game, the tutorial button opens Help, and
 * the language button switches between English and Arabic.
 */
using UnityEngine;

using JALDETO.State;

using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
    class Menu : IState, IGameState
    {
        Main parent;

        Container menu;
        MainMenuGuiSection guiSection;
        public AudioSource AmbientSound;
        AudioSource DanceButtonSoundSource, FootballButtonSoundSource;

        public Menu(Main parent)
        {
            this.parent = parent;
        }

        public void Initialize()
        {
            guiSection = new MainMenuGuiSection();
            guiSection.Initialize(parent.gui, parent.AssetDBManager);
            guiSection.onFootballPlayButtonPressed += guiSection_onFootballPlayButtonPressed;
            guiSection.onFootballPlayButtonMouseOver += guiSection_onFootballPlayButtonMouseOver;
            guiSection.onDancePlayButtonPressed += guiSection_onDancePlayButtonPressed;
            guiSection.onDancePlayButtonMouseOver += guiSection_onDancePlayButtonMouseOver;
            guiSection.OnHomeButtonPressed += guiSection_OnHomeButtonPressed;
            guiSection.onLanguageButtonPressed += guiSection_onLanguageButtonPressed;
            guiSection.onTutorialButtonPressed += guiSection_onTutorialButtonPressed;

            InitializeSounds();
        }

        void guiSection_onDancePlayButtonMouseOver() { playDanceMouseOverSound(); }

        void guiSection_onFootballPlayButtonMouseOver() { playFootballMouseOverSound(); }

        void guiSection_onFootballPlayButtonPressed()
        {
            // The button sound plays first. Then a held paused game is dropped, so
            // FootballGame.Entered starts a new game instead of resuming the old one.
            playFootballMouseDownSound();
            exitLastGameIfRunning();
            parent.machine.State = Main.States.FootballGame;
        }

        /// <summary>
        /// The dance game is not part of this game: its button only plays its sound.
        /// </summary>
        void guiSection_onDancePlayButtonPressed() { playDanceMouseDownSound(); }

        /// <summary>
        /// Home is the menu itself; the section has already gone back to its main view.
        /// </summary>
        void guiSection_OnHomeButtonPressed() { }

        void guiSection_onLanguageButtonPressed()
        {
            // Any language other than English switches to English.
            if (parent.gui.CurrentLanguage == PlatformSelector.Language.English)
                parent.gui.CurrentLanguage = PlatformSelector.Language.Arabic;
            else
                parent.gui.CurrentLanguage = PlatformSelector.Language.English;
        }

        void guiSection_onTutorialButtonPressed()
        {
            parent.machine.State = Main.States.Help;
        }

        private void exitLastGameIfRunning()
        {
            // A game left through the pause menu is still held; initializing the football game drops it
            if (parent.IsGamePaused)
            {
                // Initialize also clears the game's isPaused, so FootballGame.Entered then waits
                // for markers in notready instead of resuming.
                parent.IsGamePaused = false;
                ((ExtremeFootball.FootballGame)parent.machine.FindState(Main.States.FootballGame)).Initialize(parent.FilteringBufferSize);
            }
        }

        public void DebugRender()
        {
            GUI.Label(new Rect(10, 10, 400, 20), "menu: language " + parent.gui.CurrentLanguage);
        }

        public void Entered()
        {
            guiSection.SetHighScores(parent.danceHighScore.Scores, parent.soccerHighScore.Scores);
            guiSection.Entered();
            // Guarded so that a second Entered without an Exited does not restart the loop.
            if (!AmbientSound.isPlaying)
                AmbientSound.Play();
        }

        public void Update(float deltaTime)
        {
        }

        public void Exited()
        {
            guiSection.Exited();
            AmbientSound.Stop();
        }

        private void InitializeSounds()
        {
            // All sources sit on Main's GameObject. The two button sources use PlayOneShot, so
            // quick repeats overlap instead of cutting each other off.
            AmbientSound = parent.gameObject.AddComponent<AudioSource>();
            AmbientSound.clip = parent.MainMenuAmbientSound;
            AmbientSound.loop = true;
            DanceButtonSoundSource = parent.gameObject.AddComponent<AudioSource>();
            FootballButtonSoundSource = parent.gameObject.AddComponent<AudioSource>();
        }

        private void playDanceMouseOverSound() { DanceButtonSoundSource.PlayOneShot(parent.MainMenuDancePLayMouseOverSound); }
        private void playDanceMouseDownSound() { DanceButtonSoundSource.PlayOneShot(parent.MainMenuDancePLayMouseDownSound); }
        private void playFootballMouseOverSound() { FootballButtonSoundSource.PlayOneShot(parent.MainMenuFootballPLayMouseOverSound); }
        private void playFootballMouseDownSound() { FootballButtonSoundSource.PlayOneShot(parent.MainMenuFootballPLayMouseDownSound); }
    }
}
