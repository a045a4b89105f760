/*
 * Wraps one Action for a target, and copies that Action in full when a TargetAction is copied.
 */
using System;

namespace alnevan.galnelio.ui.action
{
    /// <summary>
    /// Represents the action relating to a target
    /// </summary>
    public class TargetAction
    {
        private Action _action;

        public Action Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
            }
        }

        public TargetAction()
        {
        }
        /// <summary>
        /// A null source Action stays null; otherwise the copy gets its own Action made by the
        /// Action copy constructor.
        /// </summary>
        public TargetAction(TargetAction targetAction)
        {
            if (targetAction.Action != null)
            {
                this.Action = new Action(targetAction.Action);
            }
        }
    }
}
