using JALDETO.State;
using JALDETO.Gui;

namespace JALDETO
{
    class GameOver : IState, IGameState
    {
        Main parent;

        /// <summary>
        /// Holds Main so it can switch to the menu or to the score screen.
        /// </summary>
        public GameOver(Main parent)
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
