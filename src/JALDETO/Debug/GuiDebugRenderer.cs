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

        /// <summary>
        /// Draws the text as a GUI label in the color, at the position in the GUI's world, where a
        /// unit is a pixel and y runs down the screen as -y.
        /// </summary>
        public void Render(string text, Vector3 position, Color color)
        {
            Color previous = UnityEngine.GUI.color;
            UnityEngine.GUI.color = color;
            UnityEngine.GUI.Label(new Rect(position.x, -position.y, 400, 20), text);
            UnityEngine.GUI.color = previous;
        }

        #region Private Instance Members

        private string prefix;

        private string debugState;

        private string debugTime;
        #endregion
    }
}
