namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// Describes a participant in the process either as an existing 
    /// participant or one that will be added.
    /// </summary>
    public class WorkflowParticipantInstanceDetail
    {
        private WorkflowParticipant _participant;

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

        public WorkflowParticipantInstanceDetail()
        {
        }


        /// <summary>
        /// Always copies keys, so the participant keeps its identity; a null participant stays
        /// null.
        /// </summary>
        public WorkflowParticipantInstanceDetail(WorkflowParticipantInstanceDetail instanceDetail)
        {
            if (instanceDetail.Participant != null)
                this.Participant = new WorkflowParticipant(instanceDetail.Participant, true);
        }

    }
}
