using alnevan.galnelio.loader;
using alnevan.galnelio.ui.action.loader;
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.ui.action
{
    /// <summary>
    /// Represent a select action to perform.
    /// </summary>
    [Loader(typeof(SelectActionLoader))]
    public class SelectAction : AppResourceBase
    {
        /// <summary>
        /// Represent an list of condition.
        /// </summary>
        private List<Conditional> _when;
        /// <summary>
        /// Represent the action.
        /// </summary>
        private Action _action;
        /// <summary>
        /// Get or set the _when.
        /// </summary>
        public List<Conditional> When
        {
            get
            {
                return _when;
            }
            set
            {
                _when = value;
            }
        }
        /// <summary>
        /// Get or set the _action
        /// </summary>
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
        /// <summary>
        /// Get to determine if the select action is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // An action that is missing or empty makes the select action empty, whatever its
                // When conditions hold.
                return ((Action == null) || Action.IsEmpty);
            }
        }
        /// <summary>
        /// Constructor for SelectAction.
        /// </summary>
        public SelectAction()
        {
            When = new List<Conditional>();
        }
        /// <summary>
        /// Constructor for creating a new selectaction from the specified select action.
        /// </summary>
        /// <param name="selectAction">The selectAction to copy from.</param>
        public SelectAction(SelectAction selectAction):base(selectAction)
        {
            if (selectAction.Action != null)
            {
                this.Action = new Action(selectAction.Action);
            }
            When = new List<Conditional>();
            if (selectAction.When != null)
            {
                foreach (var when in selectAction.When)
                {
                    When.Add(new Conditional(when));
                }
            }
        }
    }
}
