namespace JALDETO
{
    /// <summary>
    /// Game state that shows the player's score screen and leaves it when continue is pressed.
    /// </summary>
    class PlayerScoreState : State.IState, IGameState
    {
        private Main main = null;

        public PlayerScoreState(Main main)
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

        void PlayerScoreGUISection_onContinueButtonPressed()
        {
        }

        PlayerScoreGUISection guiSectionForHighScore = null;
    }
}
