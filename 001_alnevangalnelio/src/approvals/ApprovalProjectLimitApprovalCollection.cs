/*
 * Turns the nested "Approvals" property collection into a typed list. It hands the base
 * PropertiedCollection a factory, createApproval, that wraps each child PropertyCollection as an
 * ApprovalProjectLimitApproval. ApprovalProjectLimit builds this list both when adding and when
 * reloading.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApprovalProjectLimitApprovalCollection : PropertiedCollection<ApprovalProjectLimitApproval>
	{
		public ApprovalProjectLimitApprovalCollection(string name) : base("Approvals", createApproval)
		{
		}

		public ApprovalProjectLimitApprovalCollection(PropertyCollection properties) : base(properties, createApproval)
		{
		}

		private static ApprovalProjectLimitApproval createApproval(PropertyCollection properties)
		{
			return new ApprovalProjectLimitApproval(properties);
		}
		private static class Names
		{
			public const string Approvals = "Approvals";
		}
	}
}
