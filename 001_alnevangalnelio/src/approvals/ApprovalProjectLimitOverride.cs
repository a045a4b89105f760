/*
 * Holds an override of a project limit's value. It points at the limit through
 * ApprovalProjectLimitId and carries its own Limit and IsOverriden flag, alongside the usual Id,
 * domain, partition and activity flags. Like the other approval types it is a fluent wrapper:
 * getters read named keys from Properties, and same-named setters write them and return this.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApprovalProjectLimitOverride : Propertied
	{
		public long Id()
		{
			return Properties.Long("Id");
		}

		public ApprovalProjectLimitOverride Id(long id)
		{
			Properties.Long("Id", id);
			return this;
		}

		public bool IsActive()
		{
			return Properties.BoolOrDefault("IsActive", false)!.Value;
		}

		public ApprovalProjectLimitOverride IsActive(bool isActive)
		{
			Properties.Bool("IsActive", isActive);
			return this;
		}

		public long DomainId()
		{
			return Properties.LongOrDefault("DomainId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitOverride DomainId(long domainId)
		{
			Properties.Long("DomainId", domainId);
			return this;
		}

		public long PartitionId()
		{
			return Properties.LongOrDefault("PartitionId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitOverride PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}

		public bool IsEnabled()
		{
			return Properties.BoolOrDefault("IsEnabled", false).GetValueOrDefault();
		}

		public ApprovalProjectLimitOverride IsEnabled(bool isEnabled)
		{
			Properties.Bool("IsEnabled", isEnabled);
			return this;
		}

		public long ApprovalProjectLimitId()
		{
			// Falls back to 0 when unset, so an override not yet tied to a limit reads as limit id
			// 0.
			return Properties.LongOrDefault("ApprovalProjectLimitId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitOverride ApprovalProjectLimitId(long approvalProjectLimitId)
		{
			Properties.Long("ApprovalProjectLimitId", approvalProjectLimitId);
			return this;
		}

		public bool IsOverriden()
		{
			return Properties.BoolOrDefault("IsOverriden", false)!.Value;
		}

		public ApprovalProjectLimitOverride IsOverriden(bool isOverriden)
		{
			Properties.Bool("IsOverriden", isOverriden);
			return this;
		}

		public decimal Limit()
		{
			// An unset limit reads as 0.0M. IsOverriden is a separate key, so the flag and the
			// amount are set independently of each other.
			return Properties.DecimalOrDefault("Limit", 0.0M).GetValueOrDefault();
		}

		public ApprovalProjectLimitOverride Limit(decimal limit)
		{
			Properties.Decimal("Limit", limit);
			return this;
		}

		public ApprovalProjectLimitOverride() : base("ApprovalProjectLimitOverride")
		{
		}

		public ApprovalProjectLimitOverride(PropertyCollection properties) : base(properties)
		{
		}
	}
}
