/*
 * Backs a prompt that lists every value of the ActivityType enum and copies the chosen value's
 * name into the base prompt's Input string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity
{
	public class WorkflowActivityPromptViewModel : Shell.PromptViewModel
	{
		public IEnumerable<galnelio.workflow.activity.ActivityType> ActivityTypes { get; private set; }

		private galnelio.workflow.activity.ActivityType _activityType;
		public galnelio.workflow.activity.ActivityType SelectedActivityType
		{
			get { return _activityType; }
			set
			{
				_activityType = value;
				Input = value.ToString();
			}
		}

		public WorkflowActivityPromptViewModel()
		{
			ActivityTypes = Enum.GetValues(typeof(galnelio.workflow.activity.ActivityType)).Cast<galnelio.workflow.activity.ActivityType>();
			// SelectedActivityType still holds the enum's default value here, so Input starts with
			// that value's name rather than empty.
			Input = SelectedActivityType.ToString();
		}
	}
}
