using System.Collections.Generic;

using alnevan.galnelio.task.notification;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity settings related to sending an entity's portable attribute view within a BLOX attribute.
    /// </summary>
    public class SendForSignatureActivitySettings : ActivitySettings
    {
        /// <summary/>
        private string _fileSource;
        /// <summary/>
        private string _ownerRole;
        /// <summary/>
        private string _ownerGroup;
        /// <summary/>
        private string _ownerParticipants;
        /// <summary/>
        private string _subject;
        /// <summary/>
        private string _body;
        /// <summary/>
        private string _fileAttributeName;
        /// <summary/>
        private string _portableViewName;
        /// <summary/>
        private string _fileName;
        /// <summary/>
        private string _targetAttributeName;
        /// <summary/>
        private string _completedTargetWorkflowAction;
        /// <summary/>
        private string _declinedTargetWorkflowAction;
        /// <summary/>
        private string _declinedReasonPath;
        /// <summary/>
        private bool _notifyParticipants;
        /// <summary/>
        private List<ActivityNotification> _notifications;

        /// <summary>
        /// Update either the source entity or target entity (in a Workflow with Groups) before executing the Activity.
        /// </summary>
        public string FileSource
        {
            get { return _fileSource; }
            set { _fileSource = value; }
        }

        /// <summary>
        /// Role to use when creating owner task participant for a step
        /// </summary>
        public string OwnerRole
        {
            get { return _ownerRole; }
            set { _ownerRole = value; }
        }

        /// <summary>
        /// Group to use when creating the owner task participant for a step
        /// </summary>
        public string OwnerGroup
        {
            get { return _ownerGroup; }
            set { _ownerGroup = value; }
        }

        /// <summary>
        /// If Owner Role is Set, this is a white list of users in that role that can author the Task. Client can do a later call to reassign to put user back in.
        /// </summary>
        public string OwnerParticipants
        {
            get { return _ownerParticipants; }
            set { _ownerParticipants = value; }
        }

        /// <summary>
        /// Subject field used in task notifications.
        /// </summary>
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>
        /// Body content of the envelope in text/plan or html content type format.
        /// </summary>
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// Name of the BLOX attribute of the entity to extract the portable view to send in the envelope.  
        /// For example: If the FileSource is set to "SOURCE" it will look for the attribute "SOURCE.ARTIFACT" 
        /// to find the portable views that are configured for that attribute definition.
        /// </summary>
        public string FileAttributeName
        {
            get { return _fileAttributeName; }
            set { _fileAttributeName = value; }
        }

        /// <summary>
        /// Name of the portable view to send in the envelope.
        /// </summary>
        public string PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        /// <summary>
        /// Name of the file from the portable view to send in the envelope
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Name of the BLOX attribute to store data about the envelope that was sent.
        /// </summary>
        public string TargetAttributeName
        {
            get { return _targetAttributeName; }
            set { _targetAttributeName = value; }
        }

        /// <summary>
        /// Name of the target workflow action to execute after the signature process have completed.
        /// </summary>
        public string CompletedTargetWorkflowAction
        {
            get { return _completedTargetWorkflowAction; }
            set { _completedTargetWorkflowAction = value; }
        }

        /// <summary>
        /// Name of the target workflow action to execute if the signature process declines the envelope.
        /// </summary>
        public string DeclinedTargetWorkflowAction
        {
            get { return _declinedTargetWorkflowAction; }
            set { _declinedTargetWorkflowAction = value; }
        }

        /// <summary>
        /// Path to apply the decline reason that has been provided by the signature process after sending the envelope..
        /// </summary>
        public string DeclinedReasonPath
        {
            get { return _declinedReasonPath; }
            set { _declinedReasonPath = value; }
        }
        
        /// <summary>
        /// Indicates if task participants should be notified when the task is created
        /// </summary>
        public bool NotifyParticipants
        {
            get { return _notifyParticipants; }
            set { _notifyParticipants = value; }
        }

        /// <summary>
        /// List of defined activity notifications.
        /// </summary>
        public List<ActivityNotification> Notifications
        {
            get { return _notifications; }
            set { _notifications = value; }
        }

        /// <summary/>
        public SendForSignatureActivitySettings()
        {
            // Starts with an empty notification list so notifications can be added without a null
            // check.
            this.Notifications = new List<ActivityNotification>();
        }

        /// <summary/>
        public SendForSignatureActivitySettings(SendForSignatureActivitySettings sendForSignatureActivitySettings, bool copyKeys)
        {
            // Copies every string and flag setting one for one. The notification list gets cloned
            // entries so the copy and source do not share notification objects.
            this.OwnerRole = sendForSignatureActivitySettings.OwnerRole;
            this.OwnerGroup = sendForSignatureActivitySettings.OwnerGroup;
            this.OwnerParticipants = sendForSignatureActivitySettings.OwnerParticipants;
            this.Subject = sendForSignatureActivitySettings.Subject;
            this.Body = sendForSignatureActivitySettings.Body;
            this.FileAttributeName = sendForSignatureActivitySettings.FileAttributeName;
            this.PortableViewName = sendForSignatureActivitySettings.PortableViewName;
            this.FileName = sendForSignatureActivitySettings.FileName;
            this.TargetAttributeName = sendForSignatureActivitySettings.TargetAttributeName;
            this.CompletedTargetWorkflowAction = sendForSignatureActivitySettings.CompletedTargetWorkflowAction;
            this.DeclinedTargetWorkflowAction = sendForSignatureActivitySettings.DeclinedTargetWorkflowAction;
            this.DeclinedReasonPath = sendForSignatureActivitySettings.DeclinedReasonPath;
            this.NotifyParticipants = sendForSignatureActivitySettings.NotifyParticipants;

            // The copy always gets a non-null list, even when the source list is null.
            this.Notifications = new List<ActivityNotification>();
            if (sendForSignatureActivitySettings.Notifications != null)
            {
                foreach (ActivityNotification activityNotification in sendForSignatureActivitySettings.Notifications)
                {
                    // copyKeys is passed to each notification to decide whether its keys are kept.
                    this.Notifications.Add(new ActivityNotification(activityNotification, copyKeys));
                }
            }

            // FileSource is copied last. The order of these assignments does not matter because
            // each setter only stores its value.
            this.FileSource = sendForSignatureActivitySettings.FileSource;
        }
    }
}
