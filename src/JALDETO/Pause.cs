/*
 * Pause state of the game's state machine. Its constructor builds the pause GUI section, hooks its
 * three buttons and places four flame objects, hidden; Entered shows the section and the flames,
 * Exited hides both. Back returns to main.SavedState, Main Menu ends the paused football game and
 * goes to the menu, and Flip Camera switches the AR camera.
 */
using JALDETO.ExtremeFootball;

namespace JALDETO
{

    class Pause : State.IState, IGameState
    {
        private const int NumberOfFlames = 4;
        private Main main = null;

        private PauseGameGUISection GUISection = null;
        private UnityEngine.GameObject[] flame = null;

        public Pause(Main main)
        {
            this.main = main;
            GUISection = new PauseGameGUISection();
            GUISection.Initialize(main.gui, main.AssetDBManager);
            GUISection.onBackButtonPressed += GUISection_onBackButtonPressed;
            GUISection.onMainMenuButtonPressed += GUISection_onMainMenuButtonPressed;
            GUISection.onFlipCameraButtonPressed += GUISection_onFlipCameraButtonPressed;

            // Beside the back and main menu buttons of the pause screen, hidden until the pause
            flame = new UnityEngine.GameObject[NumberOfFlames];
            for (int i = 0; i < NumberOfFlames; i++)
            {
                // Needs PrefabManager.Instance set, so PrefabManager must have woken before this
                // state is built.
                flame[i] = UnityEngine.Object.Instantiate(PrefabManager.Instance.FlamePrefab);
                // Two columns and two rows: i = 0 is (332, -274), 1 is (692, -274), 2 is (332,
                // -494), 3 is (692, -494).
                flame[i].transform.position = new UnityEngine.Vector3(i % 2 == 0 ? 332 : 692, i < 2 ? -274 : -494, 0);
                flame[i].SetActive(false);
            }
        }

        /// <summary>
        /// The capture goes over to the other camera (index 0 or 1), mirrored the other way; the AR manager opens it
        /// on its next update.
        /// </summary>
        void GUISection_onFlipCameraButtonPressed()
        {
            BRIVETO.AR.ARManager ar = BRIVETO.AR.ARManager.Instance;
            ar.Stop(true);
            // 1 - index swaps 0 and 1.
            ar.CameraIndex = 1 - ar.CameraIndex;
            ar.MirrorImage = !ar.MirrorImage;
        }

        /// <summary>
        /// Looks up the FootballGame state and ends its paused game before switching to the menu.
        /// </summary>
        void GUISection_onMainMenuButtonPressed()
        {
            ((FootballGame)main.machine.FindState(Main.States.FootballGame)).EndPausedGame();
            main.machine.State = Main.States.Menu;
        }

        void GUISection_onBackButtonPressed()
        {
            main.machine.State = main.SavedState;
        }

        public void DebugRender()
        {
            UnityEngine.GUI.Label(new UnityEngine.Rect(10, 10, 400, 20), "pause");
        }

        public void Entered()
        {
            GUISection.Entered();
            foreach (UnityEngine.GameObject f in flame)
                f.SetActive(true);
        }


        public void Update(float deltaTime)
        {
        }

        public void Exited()
        {
            GUISection.Exited();
            foreach (UnityEngine.GameObject f in flame)
                f.SetActive(false);
        }


    }
}
