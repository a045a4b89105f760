/*
 * Typed list over a nested "Approvers" property collection. The base PropertiedCollection is given
 * createApprover, which wraps each child PropertyCollection as an Approver.
 * ApproverOperationResult creates and restores this list.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApproverCollection : PropertiedCollection<Approver>
	{
		public ApproverCollection(string name) : base("Approvers", createApprover)
		{
		}

		public ApproverCollection(PropertyCollection properties) : base(properties, createApprover)
		{
		}

		private static Approver createApprover(PropertyCollection properties)
		{
			return new Approver(properties);
		}
		private static class Names
		{
			public const string Approvers = "Approvers";
		}
	}
}
