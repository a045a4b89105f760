/*
 * Typed wrapper for the nested "ApprovalProjectLimits" property collection, which
 * ApprovalProjectLimitOperationResult uses to carry its results. The base PropertiedCollection is
 * given the static factory below to build its elements, and the factory's return type decides the
 * element type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	/// <summary>
	/// Holds PartitionApprovalProjectLimit items, not ApprovalProjectLimit, because every stored
	/// child is wrapped through createPartitionApprovalProjectLimit.
	/// </summary>
	public class ApprovalProjectLimitCollection : PropertiedCollection<PartitionApprovalProjectLimit>
	{
		public ApprovalProjectLimitCollection(string name) : base("ApprovalProjectLimits", createPartitionApprovalProjectLimit)
		{
		}

		public ApprovalProjectLimitCollection(PropertyCollection properties) : base(properties,
			createPartitionApprovalProjectLimit)
		{
		}

		private static PartitionApprovalProjectLimit createPartitionApprovalProjectLimit(PropertyCollection properties)
		{
			return new PartitionApprovalProjectLimit(properties);
		}
		private static class Names
		{
			public const string ApprovalProjectLimits = "ApprovalProjectLimits";
		}
	}
}
