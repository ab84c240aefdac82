/*
 * A pass-through state: on its first update it switches Main's state machine to the player score
 * screen, so game over shows nothing of its own.
 */
using JALDETO.State;
using JALDETO.Gui;

namespace JALDETO
{
    class GameOver : IState, IGameState
    {
        Main parent;

        public GameOver(Main parent)
        {
            this.parent = parent;
        }

        public void DebugRender()
        {
            UnityEngine.GUI.Label(new UnityEngine.Rect(10, 10, 400, 20), "game over");
        }

        public void Entered()
        {
        }

        /// <summary>
        /// A game that ended shows its score screen.
        /// </summary>
        public void Update(float deltaTime)
        {
            parent.machine.State = Main.States.PlayerScore;
        }

        public void Exited()
        {
        }
    }
}
