/*
 * Holds runtime detail for a workflow step instance: the step, its active tasks, and for each task
 * its active participants. WorkflowStepTask pairs a task key with its participants and participant
 * mode. Each class has an empty constructor that starts its lists empty and a copy constructor
 * that rebuilds every nested object, so a copy shares no lists with its source. The
 * instance-detail copies always pass true for copyKeys, while a WorkflowStepTask copy keeps keys
 * only when asked.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.workflow
{
	public class WorkflowStepInstanceDetail
	{
		private WorkflowStep _step;
		private List<WorkflowStepTaskInstanceDetail> _activeTasks; 

		public WorkflowStep Step
		{
			get { return _step; }
			set { _step = value; }
		}

		public List<WorkflowStepTaskInstanceDetail> ActiveTasks
		{
			get { return _activeTasks; }
			set { _activeTasks = value; }
		}

		public WorkflowStepInstanceDetail()
		{
			ActiveTasks = new List<WorkflowStepTaskInstanceDetail>();
		}

		public WorkflowStepInstanceDetail(WorkflowStepInstanceDetail instanceDetail)
		{
			// A null Step on the source leaves Step null on the copy.
			if (instanceDetail.Step != null)
			{
				this.Step = new WorkflowStep(instanceDetail.Step, true);
			}

			this.ActiveTasks = new List<WorkflowStepTaskInstanceDetail>();
			// A null or empty source list leaves ActiveTasks as an empty list.
			if (instanceDetail.ActiveTasks != null && instanceDetail.ActiveTasks.Any())
			{
				foreach (var stepTask in instanceDetail.ActiveTasks)
				{
					this.ActiveTasks.Add(new WorkflowStepTaskInstanceDetail(stepTask));
				}
			}
		}
	}

	public class WorkflowStepTask
	{
		private EntityKey _key;
		private List<WorkflowParticipant> _participants;
		private WorkflowParticipantMode _participantMode;

		public WorkflowStepTask()
		{
			Participants = new List<WorkflowParticipant>();
		}

		public WorkflowStepTask(WorkflowStepTask workflowStepTask, bool copyKeys)
		{
			this.ParticipantMode = workflowStepTask.ParticipantMode;

			// Without copyKeys, or when the source has no key, Key stays null on the copy rather
			// than getting a new key.
			if (copyKeys && workflowStepTask.Key != null)
			{
				this.Key = new EntityKey(workflowStepTask.Key);
			}

			this.Participants = new List<WorkflowParticipant>();
			if (workflowStepTask.Participants != null)
			{
				foreach (var participant in workflowStepTask.Participants)
				{
					// Participants get the same copyKeys value as the task.
					this.Participants.Add(new WorkflowParticipant(participant, copyKeys));
				}
			}
		}

		public EntityKey Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public List<WorkflowParticipant> Participants
		{
			get { return _participants; }
			set { _participants = value; }
		}

		public WorkflowParticipantMode ParticipantMode
		{
			get { return _participantMode; }
			set { _participantMode = value; }
		}
	}

	public class WorkflowStepTaskInstanceDetail
	{
		private WorkflowStepTask _stepTask;
		private List<WorkflowParticipantInstanceDetail> _activeParticipants; 

		public WorkflowStepTask StepTask
		{
			get { return _stepTask; }
			set { _stepTask = value; }
		}

		public List<WorkflowParticipantInstanceDetail> ActiveParticipants
		{
			get { return _activeParticipants; }
			set { _activeParticipants = value; }
		}

		public WorkflowStepTaskInstanceDetail()
		{
			ActiveParticipants = new List<WorkflowParticipantInstanceDetail>();
		}

		public WorkflowStepTaskInstanceDetail(WorkflowStepTaskInstanceDetail instanceDetail)
		{
			if (instanceDetail.StepTask != null)
			{
				// The task is copied with its key, as copyKeys is true here.
				this.StepTask = new WorkflowStepTask(instanceDetail.StepTask, true);
			}

			this.ActiveParticipants = new List<WorkflowParticipantInstanceDetail>();
			// A null or empty source list leaves an empty ActiveParticipants list.
			if (instanceDetail.ActiveParticipants != null && instanceDetail.ActiveParticipants.Any())
			{
				foreach (var participantDetail in instanceDetail.ActiveParticipants)
				{
					this.ActiveParticipants.Add(new WorkflowParticipantInstanceDetail(participantDetail));
				}
			}
		}
	}
}
