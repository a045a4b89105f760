using alnevan.galnelio.entity;
using System;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// Describes a real (or role) participant in the process either as an existing participant 
    /// or one that will be added.  In some cases, when the <see cref="Workflow"/> action is taken the owner of
    /// the current step will have their access to the record taken from them and the
    /// <see cref="WorkflowParticipant"/> entities will take their place.
    /// In other cases the participant will simply start another <see cref="Step"/> in the <see cref="Workflow"/>.
    /// </summary>
    public class WorkflowParticipant
    {
        private EntityKey _communityContactKey;

        public EntityKey CommunityContactKey
        {
            get 
            { 
                return _communityContactKey; 
            }

            set 
            { 
                _communityContactKey = value; 
            }
        }

        /// <summary>
        /// True only when a community contact key is set and not empty; a null key counts as not in
        /// the community.
        /// </summary>
        public bool IsInCommunity()
        {
            return (this.CommunityContactKey != null && this.CommunityContactKey.IsEmpty() == false);
        }

        private EntityKey _key;

        /// <summary>
        /// Gets or sets the <see cref="EntityKey"/> uniquely identifying this <see cref="WorkflowParticipant"/>.
        /// </summary>
        public EntityKey Key
        {
            get 
            { 
                return _key; 
            }
            
            set 
            { 
                _key = value; 
            }
        }

        private string _participantDomainKey;

        /// <summary>
        /// Gets or sets the name of the <see cref="Domain"/> that this <see cref="Participant"/> 
        /// should be granted access to.  This field is currently always populated
        /// and it is checked to see if the domain is the same as the rest of the <see cref="Workflow"/>.  If it is
        /// not then the <see cref="Domain"/> belonging to the owner of current <see cref="Step"/> will be removed 
        /// from being shared to the <see cref="Workflow"/>.
        /// </summary>
        public string ParticipantDomainKey
        {
            get 
            { 
                return _participantDomainKey;
            }
            
            set 
            { 
                _participantDomainKey = value;
            }
        }

        private string _participantName;

        /// <summary>
        /// Gets or sets the name of this <see cref="WorkflowParticipant"/>,
        /// which will be set as the ## Task Name (so that people know who is stuck)
        /// and it will be used from the CommunityContact but can be otherwise set.
        /// </summary>
        public string ParticipantName
        {
            get 
            { 
                return _participantName; 
            }
            
            set 
            { 
                _participantName = value; 
            }
        }

        /// <summary>
        /// Guid.Empty means no person has been assigned.
        /// </summary>
        private Guid _participantPersonId;

        /// <summary>
        /// Gets or sets the p_id for this <see cref="WorkflowParticipant"/>.  
        /// This corresponds to a unique person/domain combination.  Indirectly, through the <see cref="Domain"/>
        /// this can be used to find the UserId.
        /// </summary>
        public Guid ParticipantPersonId
        {
            get 
            { 
                return _participantPersonId; 
            }

            set 
            { 
                _participantPersonId = value; 
            }
        }

        private EntityKey _participantTaskKey;

        /// <summary>
        /// Gets or sets the <see cref="EntityKey"/> for the Task associated
        /// with this <see cref="WorkflowParticipant"/>.
        /// </summary>
        public EntityKey ParticipantTaskKey
        {
            get 
            { 
                return _participantTaskKey; 
            }
            
            set 
            { 
                _participantTaskKey = value; 
            }
        }

        private bool _participantShareEnabled;

        /// <summary>
        /// Gets or sets whether or not this <see cref="WorkflowParticipant"/> has shared access to the <see cref="WorkflowDef"/>.
        /// </summary>
        public bool ParticipantShareEnabled
        {
            get 
            { 
                return _participantShareEnabled; 
            }

            set 
            { 
                _participantShareEnabled = value; 
            }
        }


        private bool _participantTaskIsClosed;

        /// <summary>
        /// Gets or sets whether or not the <see cref="WorkflowParticipant"/> has a 
        /// closed task associated to the <see cref="WorkflowDef"/>.
        /// </summary>
        public bool ParticipantTaskIsClosed
        {
            get 
            { 
                return _participantTaskIsClosed; 
            }

            set 
            { 
                _participantTaskIsClosed = value; 
            }
        }


        private string _actionName;

        /// <summary>
        /// Gets or sets the action name applicable for the <see cref="WorkflowParticipant"/>
        /// </summary>
        public string ActionName
        {
            get 
            { 
                return _actionName; 
            }
            
            set 
            { 
                _actionName = value; 
            }
        }


        /// <summary>
        /// DateTime default (MinValue) means no action time has been recorded.
        /// </summary>
        private DateTime _actionDateTime;
        
        /// <summary>
        /// Gets or sets the date and time of the action taken.
        /// </summary>
        public DateTime ActionDateTime
        {
            get 
            { 
                return _actionDateTime; 
            }
            
            set 
            { 
                _actionDateTime = value; 
            }
        }


        /// <summary>
        /// For Serialization purposes only.
        /// </summary>
        public WorkflowParticipant()
        {
        }


        /// <summary>
        /// Deep copy. All three keys are copied only when copyKeys is true; otherwise they stay
        /// null here even if set on the source. Scalars and flags are always copied.
        /// </summary>
        public WorkflowParticipant(WorkflowParticipant workflowParticipant, bool copyKeys)
        {
            this.ParticipantDomainKey = workflowParticipant.ParticipantDomainKey;
            this.ParticipantName = workflowParticipant.ParticipantName;
            this.ParticipantPersonId = workflowParticipant.ParticipantPersonId;
            this.ParticipantTaskIsClosed = workflowParticipant.ParticipantTaskIsClosed;
            this.ActionName = workflowParticipant.ActionName;
            this.ActionDateTime = workflowParticipant.ActionDateTime;

            if (copyKeys == true && workflowParticipant.CommunityContactKey != null)
                this.CommunityContactKey = new EntityKey(workflowParticipant.CommunityContactKey);

            if (copyKeys == true && workflowParticipant.Key != null)
                this.Key = new EntityKey(workflowParticipant.Key);

            if (copyKeys == true && workflowParticipant.ParticipantTaskKey != null)
                this.ParticipantTaskKey = new EntityKey(workflowParticipant.ParticipantTaskKey);

            // ParticipantShareEnabled is copied no matter what copyKeys says.
            this.ParticipantShareEnabled = workflowParticipant.ParticipantShareEnabled;
        }
    }
}
