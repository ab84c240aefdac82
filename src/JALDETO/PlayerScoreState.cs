/*
 * Score screen state: its constructor builds the player score GUI section and hooks Continue,
 * which sends the state machine to the menu; Entered fills the section from main.soccerHighScore
 * before showing it, and Exited hides it.
 */
namespace JALDETO
{
    class PlayerScoreState : State.IState, IGameState
    {
        private Main main = null;

        public PlayerScoreState(Main main)
        {
            this.main = main;
            guiSectionForHighScore = new PlayerScoreGUISection();
            guiSectionForHighScore.Initialize(main.gui, main.AssetDBManager);
            guiSectionForHighScore.onContinueButtonPressed += PlayerScoreGUISection_onContinueButtonPressed;
        }

        public void DebugRender()
        {
            UnityEngine.GUI.Label(new UnityEngine.Rect(10, 10, 400, 20), "player score");
        }

        /// <summary>
        /// Shows the last football score with its goal flags (First) and chips bags (Second).
        /// </summary>
        public void Entered()
        {
            // Filled before the section's Entered, so the score is in place when the screen is
            // shown.
            guiSectionForHighScore.SetFootballScore(main.soccerHighScore.LastScore, main.soccerHighScore.First, main.soccerHighScore.Second);
            guiSectionForHighScore.Entered();
        }

        public void Update(float deltaTime)
        {
        }

        public void Exited()
        {
            guiSectionForHighScore.Exited();
        }

        void PlayerScoreGUISection_onContinueButtonPressed()
        {
            main.machine.State = Main.States.Menu;
        }

        /// <summary>
        /// Assigned in the constructor even though it is declared last.
        /// </summary>
        PlayerScoreGUISection guiSectionForHighScore = null;
    }
}
