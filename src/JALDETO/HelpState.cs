using UnityEngine;

using JALDETO.State;
using JALDETO.Gui;

namespace JALDETO
{
    class HelpState : IState, IGameState
    {
        Main main;

        HelpGUISection guiSection;

        /// <summary>
        /// Encoder created with this state.
        /// </summary>
        JpegEncoder encoder;

        public HelpState(Main main)
        {
        }

        void guiSection_OnBack()
        {
        }

        void guiSection_Onvideo()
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
