/*
 * Describes one approval attached to a project limit as a fluent property-bag wrapper. Each getter
 * reads a named key from Properties, and the same-named setter writes it and returns this, so
 * values can be set in a chain. It links back to its parent through ApprovalProjectLimitId.
 * Instances are built either empty under the type name "ApprovalProjectLimitApproval" or around an
 * existing PropertyCollection, which is how ApprovalProjectLimitApprovalCollection creates them.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApprovalProjectLimitApproval : Propertied
	{
		public long ApprovalProjectLimitId()
		{
			// Read with Long, unlike DomainId and PartitionId, so no 0 fallback is supplied for
			// the parent id.
			return Properties.Long("ApprovalProjectLimitId");
		}

		public ApprovalProjectLimitApproval ApprovalProjectLimitId(long approvalProjectLimitId)
		{
			Properties.Long("ApprovalProjectLimitId", approvalProjectLimitId);
			return this;
		}


		public long Id()
		{
			return Properties.Long("Id");
		}

		public ApprovalProjectLimitApproval Id(long id)
		{
			Properties.Long("Id", id);
			return this;
		}

		public bool IsActive()
		{
			return Properties.BoolOrDefault("IsActive", false).GetValueOrDefault();
		}

		public ApprovalProjectLimitApproval IsActive(bool isActive)
		{
			Properties.Bool("IsActive", isActive);
			return this;
		}

		public long DomainId()
		{
			// Falls back to 0 through GetValueOrDefault when LongOrDefault yields null.
			return Properties.LongOrDefault("DomainId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitApproval DomainId(long domainId)
		{
			Properties.Long("DomainId", domainId);
			return this;
		}

		public long PartitionId()
		{
			return Properties.LongOrDefault("PartitionId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitApproval PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}

		public string AppName()
		{
			return Properties.String("AppName");
		}

		public ApprovalProjectLimitApproval AppName(string appName)
		{
			Properties.String("AppName", appName);
			return this;
		}

		public string ApprovalName()
		{
			return Properties.String("ApprovalName");
		}

		public ApprovalProjectLimitApproval ApprovalName(string approvalName)
		{
			Properties.String("ApprovalName", approvalName);
			return this;
		}


		public string ApprovalPath()
		{
			return Properties.String("ApprovalPath");
		}

		public ApprovalProjectLimitApproval ApprovalPath(string approvalPath)
		{
			Properties.String("ApprovalPath", approvalPath);
			return this;
		}

		public string LongLabel()
		{
			return Properties.String("LongLabel");
		}

		public ApprovalProjectLimitApproval LongLabel(string longLabel)
		{
			Properties.String("LongLabel", longLabel);
			return this;
		}

		public ApprovalProjectLimitApproval() : base("ApprovalProjectLimitApproval")
		{
		}

		/// <summary>
		/// Used by the ApprovalProjectLimitApprovalCollection factory to turn each stored child
		/// collection into an approval object.
		/// </summary>
		public ApprovalProjectLimitApproval(PropertyCollection properties) : base(properties)
		{
		}
	}
}
