/*
 * Help screen state. Entered and Exited show and hide its GUI section. The Back button returns
 * Main to the menu, and the Video button plays the tutorial movie full screen.
 */
using UnityEngine;

using JALDETO.State;
using JALDETO.Gui;

namespace JALDETO
{
    class HelpState : IState, IGameState
    {
        Main main;

        HelpGUISection guiSection;

        JpegEncoder encoder;

        public HelpState(Main main)
        {
            this.main = main;
            encoder = new JpegEncoder(Screen.width, Screen.height);

            guiSection = new HelpGUISection();
            guiSection.Initialize(main.gui, main.AssetDBManager);
            guiSection.OnBack += guiSection_OnBack;
            guiSection.OnVideo += guiSection_OnVideo;
        }

        /// <summary>
        /// The tutorial movie the Video button plays, from the game's streaming assets.
        /// </summary>
        const string TutorialMovie = "Tutorial.mp4";

        void guiSection_OnBack()
        {
            main.machine.State = Main.States.Menu;
        }

        void guiSection_OnVideo()
        {
            // Plays full screen on a black background, with the full set of playback controls.
            Handheld.PlayFullScreenMovie(TutorialMovie, Color.black, FullScreenMovieControlMode.Full);
        }

        public void DebugRender()
        {
            GUI.Label(new Rect(10, 10, 400, 20), "help");
        }

        public void Entered()
        {
            guiSection.Entered();
        }

        public void Update(float deltaTime)
        {
        }

        public void Exited()
        {
            guiSection.Exited();
        }
    }
}
