using alnevan.galnelio.common;
using alnevan.galnelio.workflow.activity;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// WorkflowAction represents an action that a <see cref="WorkflowStepDef"/> has specified he will take rather
    /// than Transition.
    /// The action may take the instance of <see cref="Workflow"/> through one or more Transitions to different states (steps)
    /// </summary>
    public class WorkflowAction
    {
        private String _name;
        private List<Activity> _activities;
        private BooleanType _closeTask;
        private bool _isRecall = false;


        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowAction"/>
        /// </summary>
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Activity"/> which comprise the <see cref="WorkflowAction"/>.
        /// Activities get executed in order
        /// </summary>
        public List<Activity> Activities
        {
            get { return _activities; }
            set { _activities = value; }
        }

        /// <summary>
        /// Indicates that task should be closed when this action is taken.
        /// </summary>
        public BooleanType CloseTask
        {
            get { return _closeTask; }
            set { _closeTask = value; }
        }

        /// <summary>
        /// Only used to support the legacy AutoReporting function.
        /// </summary>
        public bool IsRecall
        {
            get { return _isRecall; }
            set { _isRecall = value; }
        }



        //================= Construction ============================================================
        /// <summary>
        /// Creates a new instance of this class and initializes its child collections.
        /// </summary>
        public WorkflowAction()
        {
            // Starts with an empty, non-null list; Name and CloseTask stay unset until assigned.
            this.Activities = new List<Activity>();
        }


        /// <summary>
        /// Deep copy: each Activity is rebuilt through its own copy constructor, so edits to the
        /// copy's list never reach the source. Name, CloseTask and IsRecall are assigned as they
        /// stand; whether CloseTask is copied or shared depends on what BooleanType is.
        /// </summary>
        public WorkflowAction(WorkflowAction workflowAction, bool copyKeys)
        {
            this.Name = workflowAction.Name;
            this.Activities = new List<Activity>();
            this.CloseTask = workflowAction.CloseTask;
            this.IsRecall = workflowAction.IsRecall;

            // A null source list still leaves this copy with an empty list, so callers can always
            // iterate Activities.
            if (workflowAction.Activities != null)
            {
                foreach (Activity obj in workflowAction.Activities)
                    this.Activities.Add(new Activity(obj, copyKeys));
            }
        }

        /// <summary>
        /// Attribute names that the workflow loaders read and write for an action.
        /// </summary>
        public static class Xml
        {
            public const string IsRecall = "IsRecall";
            public const string Name = "Name";
        }
    }
}
