/*
 * Records one document counted against a project limit: the contact, entity, app and entity
 * definition it belongs to, its amount, when it was created and approved, which approval and path
 * it went through, and an optional delegated contact. All values live in the Properties bag under
 * fixed string keys. Getters read them, and same-named setters write them and return this for
 * chaining. Except for Id, the numeric getters fall back to 0 and the date getters to
 * DateTime.MinValue when the accessor yields null.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApprovalProjectLimitDocument : Propertied
	{
		public long Id()
		{
			// Id alone uses Long with no default value.
			return Properties.Long("Id");
		}

		public ApprovalProjectLimitDocument Id(long id)
		{
			Properties.Long("Id", id);
			return this;
		}

		public long ContactEntityId()
		{
			return Properties.LongOrDefault("ContactEntityId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument ContactEntityId(long contactEntityId)
		{
			Properties.Long("ContactEntityId", contactEntityId);
			return this;
		}

		public long DomainId()
		{
			return Properties.LongOrDefault("DomainId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument DomainId(long domainId)
		{
			Properties.Long("DomainId", domainId);
			return this;
		}

		public long PartitionId()
		{
			return Properties.LongOrDefault("PartitionId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}

		public string AppName()
		{
			return Properties.String("AppName");
		}

		public ApprovalProjectLimitDocument AppName(string appName)
		{
			Properties.String("AppName", appName);
			return this;
		}

		public string DocumentName()
		{
			return Properties.String("DocumentName");
		}

		public ApprovalProjectLimitDocument DocumentName(string documentName)
		{
			Properties.String("DocumentName", documentName);
			return this;
		}

		public decimal Amount()
		{
			// An unset amount reads as 0.0M through DecimalOrDefault and GetValueOrDefault.
			return Properties.DecimalOrDefault("Amount", 0.0M).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument Amount(decimal amount)
		{
			Properties.Decimal("Amount", amount);
			return this;
		}

		public DateTime CreatedDateTime()
		{
			// An unset created time reads as DateTime.MinValue, so an unset time is recognised by
			// comparing with MinValue rather than with null.
			return Properties.DateTimeOrDefault("CreatedDateTime", DateTime.MinValue).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument CreatedDateTime(DateTime createdDateTime)
		{
			Properties.DateTime("CreatedDateTime", createdDateTime);
			return this;
		}

		public DateTime ApprovedDateTime()
		{
			// Uses the same DateTime.MinValue fallback as CreatedDateTime.
			return Properties.DateTimeOrDefault("ApprovedDateTime", DateTime.MinValue).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument ApprovedDateTime(DateTime approvedDateTime)
		{
			Properties.DateTime("ApprovedDateTime", approvedDateTime);
			return this;
		}

		public string ApprovalName()
		{
			return Properties.String("ApprovalName");
		}

		public ApprovalProjectLimitDocument ApprovalName(string approvalName)
		{
			Properties.String("ApprovalName", approvalName);
			return this;
		}

		public string ApprovalPath()
		{
			return Properties.String("ApprovalPath");
		}

		public ApprovalProjectLimitDocument ApprovalPath(string approvalPath)
		{
			Properties.String("ApprovalPath", approvalPath);
			return this;
		}

		/// <summary>
		/// EntityId, AppId and EntityDefId each fall back to 0, so a stored 0 cannot be told apart
		/// from an unset key by these getters.
		/// </summary>
		public long EntityId()
		{
			return Properties.LongOrDefault("EntityId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument EntityId(long entityId)
		{
			Properties.Long("EntityId", entityId);
			return this;
		}

		public long AppId()
		{
			return Properties.LongOrDefault("AppId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument AppId(long appId)
		{
			Properties.Long("AppId", appId);
			return this;
		}

		public long EntityDefId()
		{
			return Properties.LongOrDefault("EntityDefId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument EntityDefId(long entityDefId)
		{
			Properties.Long("EntityDefId", entityDefId);
			return this;
		}

		public long? DelegatedContactEntityId()
		{
			return Properties.LongOrDefault("DelegatedContactEntityId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimitDocument DelegatedContactEntityId(long? contactEntityId)
		{
			Properties.Long("DelegatedContactEntityId", contactEntityId);
			return this;
		}

		public string? DelegatedContactShortLabel()
		{
			return Properties.String("DelegatedContactShortLabel");
		}

		public ApprovalProjectLimitDocument DelegatedContactShortLabel(string? label)
		{
			Properties.String("DelegatedContactShortLabel", label);
			return this;
		}
		public ApprovalProjectLimitDocument() : base("ApprovalProjectLimitDocument")
		{
		}

		/// <summary>
		/// Lets ApprovalProjectLimitDocumentCollection wrap each stored child collection as a
		/// document.
		/// </summary>
		public ApprovalProjectLimitDocument(PropertyCollection properties) : base(properties)
		{
		}
	}
}
