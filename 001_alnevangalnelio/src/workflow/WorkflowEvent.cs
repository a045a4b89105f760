using alnevan.galnelio.condition;
using alnevan.galnelio.workflow.activity;
using System;
using System.Collections.Generic;


namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// Detailed description of WorkflowEvent.
    /// </summary>
    public class WorkflowEvent
    {
        private String _name;
        private WorkflowEventType _type;
        private List<Activity> _activities;


        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowAction"/>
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

        /// <summary>
        /// Gets or sets the type of <see cref="WorkflowEvent"/>
        /// </summary>
        public WorkflowEventType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Activity"/> which comprise the <see cref="WorkflowAction"/>.
        /// Activities get executed in order
        /// </summary>
        public List<Activity> Activities
        {
            get
            {
                return _activities;
            }

            set
            {
                _activities = value;
            }
        }


        //====================================== Construction =========================================
        /// <summary>
        /// Creates a new instance of this class and initializes its child collections.
        /// </summary>
        public WorkflowEvent()
        {
            // Activities starts empty rather than null.
            this.Activities = new List<Activity>();
        }


        /// <summary>
        /// Deep copy: activities are cloned with copyKeys. Name and Type are assigned as they
        /// stand, and a null source list becomes an empty one.
        /// </summary>
        public WorkflowEvent(WorkflowEvent workflowEvent, bool copyKeys)
        {
            this.Name = workflowEvent.Name;
            this.Type = workflowEvent.Type;
            this.Activities = new List<Activity>();

            if (workflowEvent.Activities != null)
            {
                foreach (Activity obj in workflowEvent.Activities)
                    this.Activities.Add(new Activity(obj, copyKeys));
            }
        }

        /// <summary>
        /// Element and attribute names that WorkflowEventLoader reads and writes.
        /// </summary>
        public static class Xml
        {
            public const string Activities = "Activities";
            public const string Event = "Event";
            public const string Events = "Events";
            public const string Name = "Name";
            public const string Type = "Type";
        }
    }
}
