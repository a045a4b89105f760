/*
 * A legacy "GetCommands" hub event that carries an attribute, a workflow definition, a step name
 * and a list of legacy commands as plain auto-properties.
 */
using System.Collections.Generic;

using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.hub.legacy;

namespace alnevan.galnelio.hub.command.legacy
{
	public class LegacyGetCommandsEvent : LegacyHubEvent
	{
		public override string EventName
		{
			get { return "GetCommands"; }
		}

		public string Attribute { get; set; }

		public string WorkflowDef { get; set; }

		public string StepName { get; set; }

		public List<LegacyHubCommand> Commands { get; set; }
	}
}
