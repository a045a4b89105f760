/*
 * A system directive for approving an invitation, holding a single action string stored under
 * "Action".
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_InvitationApprovalDirective : Directive
	{
		public string Action()
		{
			return Properties.String(Names.Action);
		}

		public system_InvitationApprovalDirective Action(string action)
		{
			Properties.String(Names.Action, action);
			return this;
		}

		public system_InvitationApprovalDirective() : base(Names.system_InvitationApprovalDirective) { }

		public system_InvitationApprovalDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			/// <summary>
			/// The stored directive name is "system_InvitationApproval", which is shorter than the
			/// constant's name.
			/// </summary>
			public const string system_InvitationApprovalDirective = "system_InvitationApproval";
			public const string Action = "Action";

		}

	}
}
