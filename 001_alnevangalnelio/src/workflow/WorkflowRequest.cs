namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// This is an object that exists until the upcoming SOA architecture is completed,
    /// and allows us to queue multiple requests.  Its more or less a holder for
    /// QueueId, workflow, and (maybe) WorkflowForm
    /// </summary>
    public class WorkflowRequest
    {
        /// <summary>
        /// Zero is the long default while no queue entry is assigned.
        /// </summary>
        private long _queueId;
        private WorkflowContext _workflowContext;
        /// <summary>
        /// May remain null, since a request need not carry a form.
        /// </summary>
        private WorkflowForm _workflowForm;


        /// <summary>
        /// <see cref="long"/> identifying the task that this <see cref="WorkflowRequest"/> represents.
        /// </summary>
        public long QueueId
        {
            get { return _queueId; }
            set { _queueId = value; }
        }


        /// <summary>
        /// Gets or sets the <see cref="WorkflowContext"/> for this work flow request
        /// </summary>
        public WorkflowContext WorkflowContext
        {
            get 
            { 
                return _workflowContext; 
            }

            set 
            { 
                _workflowContext = value; 
            }
        }


        /// <summary>
        /// Gets or sets the <see cref="WorkflowForm"/> for this work flow request
        /// </summary>
        public WorkflowForm WorkflowForm
        {
            get 
            { 
                return _workflowForm; 
            }

            set 
            { 
                _workflowForm = value; 
            }
        }

    }
}
