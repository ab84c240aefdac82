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

        /// <summary>
        /// The animator follows the current state of the given GUI state machine.
        /// </summary>
        public Animator(GuiStateMachine machine)
        {
            this.machine = machine;
        }

        public void Initialize(IGuiObject parent)
        {
            this.parent = parent;
        }
        #endregion

        public void AddAnimation(StateType state, IAnimation animation)
        {
            List<IAnimation> stateAnimations;
            if (!this.animations.TryGetValue(state, out stateAnimations))
            {
                stateAnimations = new List<IAnimation>();
                this.animations.Add(state, stateAnimations);
            }
            stateAnimations.Add(animation);
        }

        /// <summary>
        /// Updates the animations of the machine's current state.
        /// </summary>
        public void Update()
        {
            this.Update((StateType)(object)this.machine.CurrentState);
        }

        public void Update(StateType currentState)
        {
        }

        #region Private Instance Members

        private Dictionary<StateType, List<IAnimation>> animations = new Dictionary<StateType, List<IAnimation>>();

        private IGuiObject parent;

        private GuiStateMachine machine;
        #endregion
    }
}
