/*
 * Describes removing tasks through one Tasks string held under its key in the inherited Properties
 * store. It has a chaining setter and a constructor that names the directive TaskRemove.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class TaskRemoveDirective : Directive
	{
		private static class Names
		{
			public const string TaskRemove = "TaskRemove";
			public const string Tasks = "Tasks";
		}

		[Bindable(true)]
		public string Tasks() { return Properties.String(Names.Tasks); }

		public TaskRemoveDirective Tasks(string tasks)
		{
			Properties.String(Names.Tasks, tasks);
			return this;
		}

		public TaskRemoveDirective() : base(Names.TaskRemove) { }
		public TaskRemoveDirective(PropertyCollection properties) : base(properties) { }
	}
}
