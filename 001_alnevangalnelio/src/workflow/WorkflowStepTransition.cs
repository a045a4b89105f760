/*
 * Describes a move from one named step (Source) to another (Target), with the activities run and
 * the guards checked on that move. The copy constructor rebuilds both lists element by element and
 * turns a null source list into an empty one. Each activity receives copyKeys, but the guards are
 * copied without it.
 */
using System.Collections.Generic;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.activity;

namespace alnevan.galnelio.workflow
{
	public class WorkflowStepTransition
	{
		private string _source;
		private string _target;
		private List<Activity> _activities;
		private List<WorkflowGuard> _guards;
		

		public string Source
		{
			get { return _source; }
			set { _source = value; }
		}

		public string Target
		{
			get { return _target; }
			set { _target = value; }
		}

		public List<Activity> Activities
		{
			get { return _activities; }
			set { _activities = value; }
		}

		public List<WorkflowGuard> Guards
		{
			get { return _guards ; }
			set { _guards = value; }
		}

		/// <summary>
		/// Both lists start empty so callers can add to them without a null check.
		/// </summary>
		public WorkflowStepTransition()
		{
			Activities = new List<Activity>();
			Guards = new List<WorkflowGuard>();
		}

		public WorkflowStepTransition(WorkflowStepTransition workflowStepTransition, bool copyKeys)
		{
			this.Source = workflowStepTransition.Source;
			this.Target = workflowStepTransition.Target;

			this.Activities = new List<Activity>();
			if (workflowStepTransition.Activities != null)
			{
				foreach (var activity in workflowStepTransition.Activities)
				{
					this.Activities.Add(new Activity(activity, copyKeys));
				}
			}

			this.Guards = new List<WorkflowGuard>();
			if (workflowStepTransition.Guards != null)
			{
				foreach (var guard in workflowStepTransition.Guards)
				{
					this.Guards.Add(new WorkflowGuard(guard));
				}
			}
		}
	}
}
