using alnevan.galnelio.entity;
using System;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// Describes the current context for any Alnevan Workflow operation which
    /// includes both WorkflowInstance, Action and the current user as well as
    /// other state information.
    /// 
    /// This structure is used whenever a Workflow Action is signaled including the start of a new instance.
    /// 
    /// This structure is also passed in for operations like Get Next Queue Id so that we
    /// can verify the user has access to the queue or if the workflow is being retrieved
    /// AND the workflow can be modified in the current state then we will go ahead and
    /// acquire a write lock allowing the Action (sent by the client as Signal) to change it.
    /// </summary>
    public class WorkflowContext
    {
        private Workflow _workflowInstance;
        private WorkflowAction _action;
        private WorkflowParticipant _participant;
        private string _domainShareId;
        private string _stepName;


        /// <summary>
        /// Initializes a new instance of this class
        /// </summary>
        public WorkflowContext()
        {
        }


        /// <summary>
        /// Deep copy: WorkflowInstance, Action and Participant are cloned only when non-null and
        /// otherwise stay null. copyKeys is passed to each child, so a copy made with false may
        /// come out with no keys and then read as new.
        /// </summary>
        public WorkflowContext(WorkflowContext workflowContext, bool copyKeys)
        {
            this.DomainShareId = workflowContext.DomainShareId;
            this.StepName = workflowContext.StepName;

            if (workflowContext.WorkflowInstance != null)
                this.WorkflowInstance = new Workflow(workflowContext.WorkflowInstance, copyKeys);

            if (workflowContext.Action != null)
                this.Action = new WorkflowAction(workflowContext.Action, copyKeys);

            if (workflowContext.Participant != null)
                this.Participant = new WorkflowParticipant(workflowContext.Participant, copyKeys);
        }


        /// <summary>
        /// Allows a new instance of this class to be initialized.
        /// </summary>
        /// <param name="workflowName">Gets or sets the name of the <see cref="Workflow"/> for this context</param>
        /// <param name="workflowAction">Gets or sets the name of the <see cref="WorkflowAction"/> to be carried out</param>
        /// <param name="domainKey">Gets or sets the domain key (owner) of the <see cref="Workflow"/></param>
        /// <param name="partitionId">Gets or sets the partition id of the <see cref="Workflow"/></param>
        public WorkflowContext(string workflowName, string workflowAction, string domainKey, long partitionId)
        {
            if (!String.IsNullOrEmpty(workflowName))
            {
                this.WorkflowInstance = new Workflow()
                {
                    Name = workflowName,
                    DomainKey = domainKey,
                    Key = new EntityKey() { PartitionId = partitionId }
                };
            }
            

            // A null or empty action name leaves Action null, not a nameless action.
            if (!String.IsNullOrEmpty(workflowAction))
            {
                this.Action = new WorkflowAction()
                {
                    Name = workflowAction
                };
            }
        }


        /// <summary>
        /// Gets or sets the <see cref="Workflow"/> for this context
        /// </summary>
        public Workflow WorkflowInstance
        {
            get 
            { 
                return _workflowInstance; 
            }

            set 
            { 
                _workflowInstance = value; 
            }
        }


        /// <summary>
        /// Gets or sets the <see cref="WorkflowAction"/> to be carried out
        /// </summary>
        public WorkflowAction Action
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
        /// Gets or sets the <see cref="WorkflowParticipant"/> for this context.
        /// Before closing a task, the platform looks to see if this participant's domain
        /// is different from the <see cref="Workflow"/>.  If so, they will be taken out of the share so that they
        /// Lose access to the Record.  Be sure to set the <see cref="WorkflowParticipantsDefActionInstructions"/> if you want
        /// the task for this particular user to move forward.  (may already be set in the <see cref="WorkflowAction"/>)
        /// </summary>
        public WorkflowParticipant Participant
        {
            get 
            { 
                return _participant; 
            }

            set 
            { 
                _participant = value; 
            }
        }


        /// <summary>
        /// Gets or sets the if of the domain which has access to this <see cref="Workflow"/>.
        /// </summary>
        public string DomainShareId
        {
            get 
            { 
                return _domainShareId; 
            }

            set 
            { 
                _domainShareId = value; 
            }
        }


        /// <summary>
        /// Gets or sets the currently name of the process for this <see cref="WorkflowContext"/>
        /// Does not represent the actual status of the <see cref="Workflow"/>
        /// If workflow is new, this could be populated with the <see cref="ProcessDef.InitialStep"/> of the <see cref="ProcessDef"/>
        /// Should always be populate when creating a <see cref="Workflow"/>
        /// </summary>
        public string StepName
        {
            get 
            {
                return _stepName;
            }
            
            set
            { 
                _stepName = value;
            }
        }


        /// <summary>
        /// Gets a <see cref="Boolean"/> indicating whether or not this is a new <see cref="Workflow"/>
        /// </summary>
        public bool IsNew
        { 
            get 
            { 
                // A context counts as new unless an instance with a key whose Id is non-zero
                // exists. For example, a key with Id 0 and PartitionId 5 still counts as new.
                return !(WorkflowInstance != null && WorkflowInstance.Key != null && WorkflowInstance.Key.Id != 0); 
            } 
        }

        /// <summary>
        /// Element and attribute names that WorkflowContextLoader reads and writes.
        /// </summary>
        public static class Xml
        {
            public const string Action = "Action";
            public const string DomainShareId = "DomainShareId";
            public const string Participant = "Participant";
            public const string StepName = "StepName";
            public const string Workflow = "Workflow";
            public const string WorkflowContext = "WorkflowContext";
            public const string WorkflowContexts = "WorkflowContexts";
        }
    }
}
