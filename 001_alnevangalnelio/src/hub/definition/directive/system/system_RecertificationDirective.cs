/*
 * A system directive for recertification that holds an action string under "Action".
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_RecertificationDirective : Directive
	{
		public string Action()
		{
			return Properties.String(Names.Action);
		}

		/// <summary>
		/// This setter writes the same "Action" key that Action() reads.
		/// </summary>
		public system_RecertificationDirective Agent(string action)
		{
			Properties.String(Names.Action, action);
			return this;
		}

		public system_RecertificationDirective() : base(Names.system_Recertification) { }

		public system_RecertificationDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_Recertification = "system_Recertification";
			public const string Action = "Action";
		}
	}
}
