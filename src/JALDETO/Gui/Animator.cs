/*
 * Generic holder of animations keyed by state, with StateType limited to comparable types.
 * Initialize records the parent GUI object, and the animations table maps each state to its list
 * of animations.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace JALDETO.Gui
{
    class Animator<StateType> where StateType : IComparable
    {
        #region Initialization

        public Animator()
        {
        }

        public void Initialize(IGuiObject parent)
        {
            this.parent = parent;
        }
        #endregion

        public void Add(StateType state, IAnimation animation)
        {
        }

        public void Update(StateType currentStateIndex)
        {
        }

        #region Private Instance Members

        private Dictionary<StateType, List<IAnimation>> animations = new Dictionary<StateType, List<IAnimation>>();

        private IGuiObject parent;
        #endregion
    }
}
