using alnevan.galnelio.condition;
using alnevan.galnelio.message;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// This object contains a List of Condition's and an error message
    /// </summary>
    public class WorkflowGuard
    {
        private List<Conditional> _conditions;
        private ErrorMessage _error;
        private String _name;


        /// <summary>
        /// Gets or sets the list of Condition's which must be satisfied for there to a guard on <see cref="WorkflowAction"/>
        /// and <see cref="Step"/>
        /// </summary>
        public List<Conditional> Conditions
        {
            get 
            { 
                return _conditions; 
            }

            set 
            {
                _conditions = value; 
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="ErrorMessages"/>to be displayed to the user when the <see cref="Guard"/> is not satisfied
        /// </summary>
        public ErrorMessage Error
        {
            get 
            { 
                return _error; 
            }
            
            set 
            { 
                _error = value;
            }
        }


        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowGuard"/>.
        /// </summary>
        public String Name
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


        //============================ Construction ===========================================

        /// <summary>
        /// Creates a new instance of this class and initializes its child collections.
        /// </summary>
        public WorkflowGuard()
        {
            this.Conditions = new List<Conditional>();
        }


        /// <summary>
        /// Deep copy of the name, error message and conditions. The loop reads Conditions directly,
        /// so a source whose Conditions is null makes this throw.
        /// </summary>
        public WorkflowGuard(WorkflowGuard workflowGuard)
        {
            Name = workflowGuard.Name;

            // Error stays null when the source has none.
            if (workflowGuard.Error != null)
                this.Error = new ErrorMessage(workflowGuard.Error);

            this.Conditions = new List<Conditional>();
            foreach (Conditional obj in workflowGuard.Conditions)
                this.Conditions.Add(new Conditional(obj));
        }
    }
}
