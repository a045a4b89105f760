/*
 * Holds migration settings for one workflow step, stored as properties under the name
 * "StepMigration"; its one value is HubStep, read by HubStep() and set by the chained
 * HubStep(string).
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.workflow.migration
{
	public sealed class WorkflowStepDefMigration : Propertied
	{
		private static class Names
		{
			public const string WorkflowStepDefMigration = "StepMigration";
			public const string HubStep = "HubStep";

		}
		public WorkflowStepDefMigration()
			: base( Names.WorkflowStepDefMigration)
		{
		}

		public WorkflowStepDefMigration(PropertyCollection properties)
			: base(properties)
		{
		}

		public string HubStep()
		{
			return Properties.String(Names.HubStep);
		}
		public WorkflowStepDefMigration HubStep(string hubStep)
		{
			Properties.String(Names.HubStep, hubStep);
			return this;
		}
	}
}
