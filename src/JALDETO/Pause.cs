using JALDETO.ExtremeFootball;

namespace JALDETO
{

    /// <summary>
    /// Pause-menu game state, built from the shared Main and driven by the state machine through
    /// Entered, Update and Exited.
    /// </summary>
    class Pause : State.IState, IGameState
    {
        /// <summary>
        /// Count of flame objects this state keeps in the flame array.
        /// </summary>
        private const int NumberOfFlames = 4;
        private Main main = null;

        private PauseGameGUISection GUISection = null;
        private UnityEngine.GameObject[] flame = null;

        public Pause(Main main)
        {
        }

        void GUISection_onFlipCameraButtonPressed()
        {
        }

        void GUISection_onMainMenuButtonPressed()
        {
        }

        void GUISection_onBackButtonPressed()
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


    }
}
