using alnevan.galnelio.common;
using System;


namespace alnevan.galnelio.workflow
{

    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// Detailed description of the WorkflowResult class.
    /// </summary>
    public class WorkflowResult : Result
    {
        /// <summary>
        /// Reports which queue entry to process next, along with its status. CurrentStepName shows
        /// the step reached after the signal.
        /// </summary>
        private long _nextQueueId;
        private WorkflowRequestQueueStatus _queueStatus;
        private String _currentStepName;


        /// <summary>
        /// Returns WorkFlowRequest.Queue.Id value.
        /// </summary>
        public long NextQueueId
        {
            get { return _nextQueueId; }
            set { _nextQueueId = value; }
        }

        /// <summary>
        /// Returns WorkFlowRequest.Queue.Status value.
        /// </summary>
        public WorkflowRequestQueueStatus QueueStatus
        {
            get { return _queueStatus; }
            set { _queueStatus = value; }
        }

        /// <summary>
        /// Gets or sets the name of the current step. This can be useful for knowing what 
        /// happened.  For example if a Signal was 'Submit', the CurrentStepName may say 'Completed'
        /// </summary>
        public String CurrentStepName
        {
            get 
            { 
                return _currentStepName; 
            }

            set 
            { 
                _currentStepName = value; 
            }
        }
    }
}
