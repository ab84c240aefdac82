using UnityEngine;

using JALDETO.State;

using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
    /// <summary>
    /// The main menu state; it owns the ambient loop and each game's button sounds.
    /// </summary>
    class Menu : IState, IGameState
    {
        Main parent;

        Container menu;
        MainMenuGuiSection guiSection;
        public AudioSource AmbientSound;
        AudioSource DanceButtonSoundSource, FootballButtonSoundSource;

        public Menu(Main parent)
        {
        }

        public void Initialize()
        {
        }

        void guiSection_onDancePlayButtonMouseOver() { }

        void guiSection_onFootballPlayButtonMouseOver() { }

        void guiSection_onFootballPlayButtonPressed() { }

        void guiSection_onDancePlayButtonPressed() { }

        void guiSection_OnHomeButtonPressed() { }

        void guiSection_onLanguageButtonPressed() { }

        void guiSection_onTutorialButtonPressed() { }

        /// <summary>
        /// Stops a game that is still running before another one starts, so two sets of game
        /// objects do not live at once.
        /// </summary>
        private void exitLastGameIfRunning()
        {
        }

        public void DebugRender()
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

        private void InitializeSounds()
        {
        }

        private void playDanceMouseOverSound() { }
        private void playDanceMouseDownSound() { }
        private void playFootballMouseOverSound() { }
        private void playFootballMouseDownSound() { }
    }
}
