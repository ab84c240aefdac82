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
            this.main = main;
            FacebookStandaloneManager.Init(AppId);

            guiSection = new FacebookGUISection();
            guiSection.Initialize(main.gui, main.AssetDBManager);
            guiSection.OnUpload += Snapshot_OnUpload;
            guiSection.OnCancel += Snapshot_OnCancel;
        }

        /// <summary>
        /// The Facebook application the photos are posted for, and the permission posting needs.
        /// </summary>
        const string AppId = "football-share";
        static readonly string[] Permissions = { "publish_stream" };
        const string Caption = "My football shot";

        public void DebugRender()
        {
            GUI.Label(new Rect(10, 10, 400, 20), "facebook");
        }

        /// <summary>
        /// Goes back to the game, then signs in if needed and posts the screenshot; the game shows how it went.
        /// </summary>
        void Snapshot_OnUpload()
        {
            main.machine.State = main.machine.LastState;
            if (!FacebookStandaloneManager.IsLoggedIn)
                FacebookStandaloneManager.Login(Permissions);
            FacebookStandaloneManager.PostImage(Screenshot.Instance.ImageData, Caption);
        }

        void Snapshot_OnCancel()
        {
            main.machine.State = main.machine.LastState;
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
