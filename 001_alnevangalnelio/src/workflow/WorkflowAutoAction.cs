using alnevan.galnelio.condition;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// Describes a Process Step which should be AUTOMATICALLY taken
    /// when the location is entered.  User is not involved.
    /// </summary>
    public class WorkflowAutoAction
    {
        private string _action;
        private WorkflowAutoActionMode _mode;
        private List<Conditional> _when;
        private string _name;


        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowAction"/> to be taken
        /// </summary>
        public string Action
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
        /// Gets or sets the mode of <see cref="WorkflowAutoAction"/>
        /// </summary>
        public WorkflowAutoActionMode Mode
        {
            get 
            { 
                return _mode; 
            }

            set 
            { 
                _mode = value; 
            }
        }

        /// <summary>
        /// Gets or sets the list of Condition's which must be satisfied for there to a guard on <see cref="WorkflowAction"/>.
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
        /// Gets or sets the name of the <see cref="WorkflowAutoAction"/>
        /// </summary>
        public string Name
        {
            get 
            { 
                return _name; 
            }

            set 
            { 
                _name = value; 
            }
        }


        //==================================== Construction ============================================

        /// <summary>
        /// Creates a new instance of this class and initializes its child collections
        /// </summary>
        public WorkflowAutoAction()
        {
            // When starts empty rather than null, so a new auto action has no conditions to
            // evaluate.
            this.When = new List<Conditional>();
        }


        /// <summary>
        /// Deep copy: every Conditional in When is cloned. Name, Action and Mode are assigned as
        /// they stand.
        /// </summary>
        public WorkflowAutoAction(WorkflowAutoAction workflowAutoAction)
        {
            this.Name = workflowAutoAction.Name;
            this.Action = workflowAutoAction.Action;
            this.Mode = workflowAutoAction.Mode;
            this.When = new List<Conditional>();

            // A null When on the source gives an empty list here, never a null one.
            if (workflowAutoAction.When != null)
            {
                foreach (Conditional obj in workflowAutoAction.When)
                    this.When.Add(new Conditional(obj));
            }
        }
    }
}
