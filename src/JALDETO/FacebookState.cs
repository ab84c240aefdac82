using UnityEngine;




using System.Runtime.InteropServices;

using JALDETO.State;
using JALDETO.Gui;

namespace JALDETO
{
    class FacebookState : IState, IGameState
    {
        /// <summary>
        /// A native function linked into the player binary, present only on builds that include it.
        /// </summary>
        [DllImport("__Internal")]
        public static extern void SaveImage(byte[] ptr, int length);

        Main main;

        FacebookGUISection guiSection;

        /// <summary>
        /// Holds Main so it can go back to the last state after upload or cancel.
        /// </summary>
        public FacebookState(Main main)
        {
        }

        public void DebugRender()
        {
        }

        void Snapshot_OnUpload()
        {
        }

        void Snapshot_OnCancel()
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
