/*
 * Exposes a Render call that takes text, a world position and a color, and returns nothing.
 * The prefixed form keeps the state and transition time last set and renders them with Render().
 */
using JALDETO.Debug;
using JALDETO.Gui;
using UnityEngine;

namespace JALDETO.Debug
{
    class GuiDebugRenderer
    {
        public GuiDebugRenderer()
        {
        }

        public GuiDebugRenderer(string prefix)
        {
            this.prefix = prefix;
        }

        public string DebugState
        {
            set { this.debugState = value; }
        }

        public string DebugTime
        {
            set { this.debugTime = value; }
        }

        /// <summary>
        /// Renders the prefix, the state and the transition time.
        /// </summary>
        public void Render()
        {
            this.Render(this.prefix + this.debugState + " (" + this.debugTime + ")", Vector3.zero, Color.white);
        }

        public void Render(string text, Vector3 position, Color color)
        {
        }

        #region Private Instance Members

        private string prefix;

        private string debugState;

        private string debugTime;
        #endregion
    }
}
