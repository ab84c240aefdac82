/*
 * Exposes a Render call that takes text, a world position and a color, and returns nothing.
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

        public void Render(string text, Vector3 position, Color color)
        {
        }
    }
}
