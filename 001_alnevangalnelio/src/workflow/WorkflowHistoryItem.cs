/*
 * Plain record of an action name, previous and current step names, participant name and person id,
 * a share domain id, free-text details and two entity keys; every property is a bare get/set over
 * its own field, with no checks or logic.
 */
using alnevan.galnelio.entity;
using System;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// Detailed descriptio of WorkflowHistoryItem.
    /// </summary>
    public class WorkflowHistoryItem
    {
		//========================= FIELDS	=========================
		private EntityKey 	_key;
		private String		_actionName;
		private String		_prevStepName;
		private String		_stepName;
		private String		_participantName;
		/// <summary>
		/// A Guid is a struct, so this reads as Guid.Empty until it is set, never null.
		/// </summary>
		private Guid		_participantPersonId;
		private String		_domainShareId;
		private EntityKey 	_workflowKey;
		private String      _details;


		/// <summary>
		/// Nothing is initialised here, so Key and WorkflowKey stay null until assigned.
		/// </summary>
		public WorkflowHistoryItem() {}


		//========================= PROTOTYPES =========================
		//------------------------- PUBLIC   -------------------------
        public EntityKey Key
        {
            // Returns the stored EntityKey itself, so changing it changes this item.
            get { return _key; }
            set { _key = value; }
        }


        public String ActionName
        {
            get { return _actionName; }
            set { _actionName = value; }
        }


        public String PrevStepName
        {
            get { return _prevStepName; }
            set { _prevStepName = value; }
        }


        public String StepName
        {
            get { return _stepName; }
            set { _stepName = value; }
        }


        public String ParticipantName
        {
            get { return _participantName; }
            set { _participantName = value; }
        }


        public Guid ParticipantPersonId
        {
            get { return _participantPersonId; }
            set { _participantPersonId = value; }
        }


        public String DomainShareId
        {
            get { return _domainShareId; }
            set { _domainShareId = value; }
        }


        public EntityKey WorkflowKey
        {
            // Kept apart from Key; setting one never touches the other.
            get { return _workflowKey; }
            set { _workflowKey = value; }
        }


        public String Details
        {
            get { return _details; }
            set { _details = value; }
        }
    }
}
