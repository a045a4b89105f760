/*
 * A legacy "ItemsCommand" hub event that carries a command, a workflow definition, a path, a step
 * and a list of long values named Items as plain auto-properties.
 */
using System.Collections.Generic;

using alnevan.galnelio.hub.legacy;

namespace alnevan.galnelio.hub.command.legacy
{
	public class LegacyItemsCommandEvent : LegacyHubEvent
	{
		public override string EventName
		{
			get { return "ItemsCommand"; }
		}

		public string Command { get; set; }

		public string WorkflowDef { get; set; }

		public string Path { get; set; }

		public string Step { get; set; }

		public List<long> Items { get; set; }
	}
}
