/*
 * Wraps one top-level Container that holds a layout's GUI objects. The container is forced on when
 * the layout is entered and set back when the layout is exited.
 */
using UnityEngine;

namespace JALDETO.Gui.Multiplatform
{
    class LayoutHandler
    {
        private Container mainContainer;
        private GuiManager guiManager;

        public LayoutHandler()
        {
        }

        public void Initialize(GuiManager guiManager)
        {
            this.mainContainer = new Container();
            this.mainContainer.Initialize(Vector2.zero, GuiStateMachine.StateType.Disabled, guiManager);
            this.guiManager = guiManager;
            this.mainContainer.Parent = null; // Don't add to default GUI container for nesting

        }

        /// <summary>
        /// Same as the other overload, but also names the container's GameObject.
        /// </summary>
        public void Initialize(GuiManager guiManager, string name)
        {
            this.mainContainer = new Container();
            this.mainContainer.Initialize(Vector2.zero, GuiStateMachine.StateType.Disabled, guiManager);
            this.mainContainer.GuiObject.name = name;
            
            this.mainContainer.Parent = null; // Don't add to default GUI container for nesting
        }

        /// <summary>
        /// The layout's GUI objects live in the main container, which shows and hides them together.
        /// </summary>
        public void AddChild(IGuiObject child)
        {
            this.mainContainer.AddChild(child);
        }

        private bool UpdateEnabled;
        public void BeginUpdate()
        {
            this.UpdateEnabled = true;
        }


        /// <summary>
        /// Leaves update mode and restores the enabled state recorded by the last Entered call.
        /// </summary>
        public void EndUpdate()
        {
            this.UpdateEnabled = false;
            this.mainContainer.IsEnabled = this.ContainerEnabledStateWhenBeginUpdate;
        }

        /// <summary>
        /// Records the container's enabled state before forcing it on; EndUpdate and Exited restore
        /// from this record.
        /// </summary>
        public void Entered()
        {
            
            this.ContainerEnabledStateWhenBeginUpdate = this.mainContainer.IsEnabled;
            this.mainContainer.IsEnabled = true;
        }

        /// <summary>
        /// Outside update mode the recorded state is restored; inside update mode the container is
        /// switched off.
        /// </summary>
        public void Exited()
        {
            if (!this.UpdateEnabled)
                this.mainContainer.IsEnabled = this.ContainerEnabledStateWhenBeginUpdate;
            else
                this.mainContainer.IsEnabled = false;
        }

        public void Destroy()
        {
            this.mainContainer.Destroy();
        }

        bool ContainerEnabledStateWhenBeginUpdate;
    }
}
