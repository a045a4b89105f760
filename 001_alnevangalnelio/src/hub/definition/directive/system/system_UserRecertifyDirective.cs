/*
 * A system directive for user recertification that holds an agent string under "Agent".
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_UserRecertifyDirective : Directive
	{
		public string Agent()
		{
			return Properties.String(Names.Agent);
		}

		public system_UserRecertifyDirective Agent(string agent)
		{
			Properties.String(Names.Agent, agent);
			return this;
		}

		public system_UserRecertifyDirective() : base(Names.system_UserRecertify) { }

		public system_UserRecertifyDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_UserRecertify = "system_UserRecertify";
			public const string Agent = "Agent";
		}

	}
}
