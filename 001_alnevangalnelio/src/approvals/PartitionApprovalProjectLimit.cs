/*
 * Represents a per-partition project limit as typed getters and chainable setters over its
 * inherited property collection, with nested approval and document lists held in typed
 * collections. ApprovalProjectLimit(ApprovalProjectLimit) copies a source limit's values into
 * these keys, keeps the source in a field, and appends each of its approvals and documents. The
 * lists are created under the Approvals and Documents keys on the first add, or rebuilt in
 * onPropertiesSet when those sub-collections already exist. Reading a list before then returns a
 * shared empty list and creates nothing.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class PartitionApprovalProjectLimit : Propertied
	{
		// ApprovalProjectLimit Properties
		public long Id()
		{
			// Reads through Long with no default, unlike DomainId and PartitionId below, which
			// return 0 when unset.
			return Properties.Long("Id");
		}

		public PartitionApprovalProjectLimit Id(long id)
		{
			Properties.Long("Id", id);
			return this;
		}

		public bool IsActive()
		{
			return Properties.BoolOrDefault("IsActive", false) ?? false;
		}

		public PartitionApprovalProjectLimit IsActive(bool isActive)
		{
			Properties.Bool("IsActive", isActive);
			return this;
		}

		public long DomainId()
		{
			return Properties.LongOrDefault("DomainId", 0) ?? 0;
		}

		public PartitionApprovalProjectLimit DomainId(long domainId)
		{
			Properties.Long("DomainId", domainId);
			return this;
		}

		public long PartitionId()
		{
			return Properties.LongOrDefault("PartitionId", 0) ?? 0;
		}

		public PartitionApprovalProjectLimit PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}

		/// <summary>
		/// The getter and setter have different names, but both use the OverridedPartitionId key.
		/// The value is 0 when unset.
		/// </summary>
		public long OverridePartitionId()
		{
			return Properties.LongOrDefault("OverridedPartitionId", 0) ?? 0;
		}

		public PartitionApprovalProjectLimit OverridedPartitionId(long overridedPartitionId)
		{
			Properties.Long("OverridedPartitionId", overridedPartitionId);
			return this;
		}

		public bool IsEnabled()
		{
			return Properties.BoolOrDefault("IsEnabled", false) ?? false;
		}

		public PartitionApprovalProjectLimit IsEnabled(bool isEnabled)
		{
			Properties.Bool("IsEnabled", isEnabled);
			return this;
		}

		public long ContactEntityId()
		{
			return Properties.LongOrDefault("ContactEntityId", 0) ?? 0;
		}

		public PartitionApprovalProjectLimit ContactEntityId(long contactEntityId)
		{
			Properties.Long("ContactEntityId", contactEntityId);
			return this;
		}

		public string ContactShortLabel()
		{
			return Properties.String("ContactShortLabel");
		}

		public PartitionApprovalProjectLimit ContactShortLabel(string contactShortLabel)
		{
			Properties.String("ContactShortLabel", contactShortLabel);
			return this;
		}

		/// <summary>
		/// Limit, OriginalLimit and CumulativeAmount all read as decimal zero when unset.
		/// </summary>
		public decimal Limit()
		{
			return Properties.DecimalOrDefault("Limit", default(decimal)) ?? default(decimal);
		}

		public PartitionApprovalProjectLimit Limit(decimal limit)
		{
			Properties.Decimal("Limit", limit);
			return this;
		}

		public decimal OriginalLimit()
		{
			return Properties.DecimalOrDefault("OriginalLimit", default(decimal)) ?? default(decimal);
		}

		public PartitionApprovalProjectLimit OriginalLimit(decimal originalLimit)
		{
			Properties.Decimal("OriginalLimit", originalLimit);
			return this;
		}

		public decimal CumulativeAmount()
		{
			return Properties.DecimalOrDefault("CumulativeAmount", default(decimal)) ?? default(decimal);
		}

		public PartitionApprovalProjectLimit CumulativeAmount(decimal cumulativeAmount)
		{
			Properties.Decimal("CumulativeAmount", cumulativeAmount);
			return this;
		}

		public string AppsApprovalsLabel()
		{
			return Properties.String("AppsApprovalsLabel");
		}

		public PartitionApprovalProjectLimit AppsApprovalsLabel(string appsApprovalsLabel)
		{
			Properties.String("AppsApprovalsLabel", appsApprovalsLabel);
			return this;
		}

		public string ApprovalPaths()
		{
			return Properties.String("ApprovalPaths");
		}

		public PartitionApprovalProjectLimit ApprovalPaths(string approvalPaths)
		{
			Properties.String("ApprovalPaths", approvalPaths);
			return this;
		}

		public bool IsOverridden()
		{
			return Properties.BoolOrDefault("IsOverridden", false) ?? false;
		}

		public PartitionApprovalProjectLimit IsOverridden(bool isOverridden)
		{
			Properties.Bool("IsOverridden", isOverridden);
			return this;
		}

		public long OverrideId()
		{
			return Properties.LongOrDefault("OverrideId", 0) ?? 0;
		}

		public PartitionApprovalProjectLimit OverrideId(long overrideId)
		{
			Properties.Long("OverrideId", overrideId);
			return this;
		}

		// underlying objects
		private ApprovalProjectLimitApprovalCollection _approvals;
		private ApprovalProjectLimitDocumentCollection _documents;
		/// <summary>
		/// The source passed to ApprovalProjectLimit(...). Its values are copied into Properties
		/// there, but the reference itself is held only in memory and is not rebuilt by
		/// onPropertiesSet.
		/// </summary>
		private ApprovalProjectLimit _approvalProjectLimit;


		public ApprovalProjectLimit ApprovalProjectLimit()
		{
			return _approvalProjectLimit;
		}

		/// <summary>
		/// Overwrites this object's scalar keys with the source's values. A null source resets them
		/// to 0, false or an empty string and adds no approvals or documents. IsOverridden,
		/// OverrideId and OverridedPartitionId are left as they were.
		/// </summary>
		public PartitionApprovalProjectLimit ApprovalProjectLimit(ApprovalProjectLimit approvalProjectLimit)
		{
			_approvalProjectLimit = approvalProjectLimit;
			
			// ApprovalProjectLimit Properties
			Properties.Long("Id", approvalProjectLimit?.Id() ?? 0);
			Properties.Bool("IsActive", approvalProjectLimit?.IsActive() ?? false);
			Properties.Long("DomainId", approvalProjectLimit?.DomainId() ?? 0);
			Properties.Long("PartitionId", approvalProjectLimit?.PartitionId() ?? 0);
			Properties.Bool("IsEnabled", approvalProjectLimit?.IsEnabled() ?? false);
			Properties.Long("ContactEntityId", approvalProjectLimit?.ContactEntityId() ?? 0);
			Properties.String("ContactShortLabel", approvalProjectLimit?.ContactShortLabel() ?? string.Empty);
			Properties.Decimal("Limit", approvalProjectLimit?.Limit() ?? decimal.Zero);
			// OriginalLimit is taken from the source's Limit, so right after this call both keys
			// hold the same value: a source Limit of 500 writes 500 to each.
			Properties.Decimal("OriginalLimit", approvalProjectLimit?.Limit() ?? decimal.Zero);
			Properties.Decimal("CumulativeAmount", approvalProjectLimit?.CumulativeAmount() ?? decimal.Zero);
			Properties.String("AppsApprovalsLabel", approvalProjectLimit?.AppsApprovalsLabel() ?? string.Empty);
			Properties.String("ApprovalPaths", approvalProjectLimit?.ApprovalPaths() ?? string.Empty);

			// ApprovalProjectLimitApprovalCollection Properties
			if (approvalProjectLimit != null)
			foreach (ApprovalProjectLimitApproval approval in approvalProjectLimit.Approvals())
			{
				// Appends rather than replaces. Calling this setter twice with sources holding two
				// approvals each leaves four approvals in the list, while the scalar keys simply
				// hold the second source's values.
				Approval(approval);
			}
			
			// ApprovalProjectLimitDocumentCollection Properties
			if (approvalProjectLimit != null)
			foreach (ApprovalProjectLimitDocument document in approvalProjectLimit.Documents())
			{
				// Documents accumulate the same way as approvals across repeated calls.
				Document(document);
			}
			return this;
		}



		/*
		 * approvals
		 */
		public IOrdered<ApprovalProjectLimitApproval> Approvals()
		{
			// Returns a shared empty list until an approval is added or loaded, and creates
			// nothing.
			return _approvals ?? OrderedHelper<ApprovalProjectLimitApproval>.Empty;
		}

		public PartitionApprovalProjectLimit Approval(ApprovalProjectLimitApproval approval)
		{
			createApprovals();
			_approvals.Add(approval);
			return this;
		}

		private void createApprovals()
		{
			if (_approvals == null)
			{
				// Uses the Approvals key that onPropertiesSet reads. An existing wrapper is kept.
				_approvals = new ApprovalProjectLimitApprovalCollection(Properties.New("Approvals"));
			}
		}

		/// <summary>
		/// Does not create the collection first, so calling it before any approval exists throws
		/// NullReferenceException.
		/// </summary>
		public PartitionApprovalProjectLimit RemoveApproval(ApprovalProjectLimitApproval approval)
		{
			_approvals.Remove(approval);
			return this;
		}

        /*
		 * documents
		 */
        public IOrdered<ApprovalProjectLimitDocument> Documents()
        {
        	return _documents ?? OrderedHelper<ApprovalProjectLimitDocument>.Empty;
        }

        public PartitionApprovalProjectLimit Document(ApprovalProjectLimitDocument document)
        {
        	createDocuments();
        	_documents.Add(document);
        	return this;
        }

        private void createDocuments()
        {
        	if (_documents == null)
        	{
        		// Uses the Documents key that onPropertiesSet reads. An existing wrapper is kept.
        		_documents = new ApprovalProjectLimitDocumentCollection(Properties.New("Documents"));
        	}
        }

		/*
		 * ApprovalProjectLimit
		 */

		public PartitionApprovalProjectLimit() : base("PartitionApprovalProjectLimit")
		{
		}

		/// <summary>
		/// Wraps an existing property collection. The nested approval and document wrappers come
		/// from onPropertiesSet, not from this constructor.
		/// </summary>
		public PartitionApprovalProjectLimit(PropertyCollection properties)
		: base(properties)
		{
		}

		/*
		 * Propertied implementation
		 */

		protected override void onPropertiesSet()
        {
			// Runs the base handling, then rebuilds the approval and document wrappers from any
			// sub-collections present. An absent sub-collection leaves its field as it was.
			base.onPropertiesSet();

			// Approvals
			PropertyCollection approvals = Properties.Properties("Approvals");

			if (approvals != null)
			{
				_approvals = new ApprovalProjectLimitApprovalCollection(approvals);
			}

			// Documents
			PropertyCollection documents = Properties.Properties("Documents");

			if (documents != null)
			{
				_documents = new ApprovalProjectLimitDocumentCollection(documents);
			}


		}

	}
}
