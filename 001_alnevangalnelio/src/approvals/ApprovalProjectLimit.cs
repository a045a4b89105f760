/*
 * Models a project approval limit as a fluent wrapper over a property bag: each no-argument method
 * reads a named value from Properties, and the same-named one-argument overload writes it and
 * returns this for chaining. Two child lists, approvals and documents, live as nested property
 * collections under the keys "Approvals" and "Documents". Each list is wrapped lazily when its
 * first item is added, or rebuilt in onPropertiesSet when loaded properties already contain it.
 * Reading either list never creates it.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApprovalProjectLimit:Propertied
	{
		/// <summary>
		/// Null until the first Approval call or until onPropertiesSet finds an "Approvals" entry;
		/// until then Approvals() hands out an empty ordered instance.
		/// </summary>
		private ApprovalProjectLimitApprovalCollection _approvals;
		private ApprovalProjectLimitDocumentCollection _documents;
		
		
		public long Id()
		{
			// Read with Long rather than a default-taking accessor, so Id gets no 0 fallback,
			// unlike DomainId or PartitionId.
			return Properties.Long("Id");
		}

		public ApprovalProjectLimit Id(long id)
		{
			Properties.Long("Id", id);
			return this;
		}

		public bool IsActive()
		{
			// A null from BoolOrDefault becomes false through GetValueOrDefault, so an unset flag
			// reads as false.
			return Properties.BoolOrDefault("IsActive", false).GetValueOrDefault();
		}

		public ApprovalProjectLimit IsActive(bool isActive)
		{
			Properties.Bool("IsActive", isActive);
			return this;
		}

		public long DomainId()
		{
			return Properties.LongOrDefault("DomainId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimit DomainId(long domainId)
		{
			Properties.Long("DomainId", domainId);
			return this;
		}

		public long PartitionId()
		{
			return Properties.LongOrDefault("PartitionId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimit PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}

		public bool IsEnabled()
		{
			return Properties.BoolOrDefault("IsEnabled", false).GetValueOrDefault();
		}

		public ApprovalProjectLimit IsEnabled(bool isEnabled)
		{
			Properties.Bool("IsEnabled", isEnabled);
			return this;
		}

		public long ContactEntityId()
		{
			return Properties.LongOrDefault("ContactEntityId", 0).GetValueOrDefault();
		}

		public ApprovalProjectLimit ContactEntityId(long contactEntityId)
		{
			Properties.Long("ContactEntityId", contactEntityId);
			return this;
		}

		public string ContactShortLabel()
		{
			return Properties.String("ContactShortLabel");
		}

		public ApprovalProjectLimit ContactShortLabel(string contactShortLabel)
		{
			Properties.String("ContactShortLabel", contactShortLabel);
			return this;
		}

		public decimal Limit()
		{
			// An unset limit reads as 0.0M, so this value alone cannot tell an unset limit from a
			// zero limit.
			return Properties.DecimalOrDefault("Limit", 0.0M).GetValueOrDefault();
		}

		public ApprovalProjectLimit Limit(decimal limit)
		{
			Properties.Decimal("Limit", limit);
			return this;
		}

		public decimal CumulativeAmount()
		{
			return Properties.DecimalOrDefault("CumulativeAmount", 0.0M).GetValueOrDefault();
		}

		public ApprovalProjectLimit CumulativeAmount(decimal cumulativeAmount)
		{
			Properties.Decimal("CumulativeAmount", cumulativeAmount);
			return this;
		}

		public string AppsApprovalsLabel()
		{
			return Properties.String("AppsApprovalsLabel");
		}

		public ApprovalProjectLimit AppsApprovalsLabel(string appsApprovalsLabel)
		{
			Properties.String("AppsApprovalsLabel", appsApprovalsLabel);
			return this;
		}

		public string ApprovalPaths()
		{
			return Properties.String("ApprovalPaths");
		}

		public ApprovalProjectLimit ApprovalPaths(string approvalPaths)
		{
			Properties.String("ApprovalPaths", approvalPaths);
			return this;
		}

		public IOrdered<ApprovalProjectLimitApproval> Approvals()
		{
			return _approvals ?? OrderedHelper<ApprovalProjectLimitApproval>.Empty;
		}


		public ApprovalProjectLimit Approval(ApprovalProjectLimitApproval approval)
		{
			// Makes sure the nested "Approvals" collection exists before adding, so the first
			// added approval also creates its storage inside Properties.
			createApprovals();
			_approvals!.Add(approval);
			return this;
		}

		private void createApprovals()
		{
			if (_approvals == null)
			{
				_approvals = new ApprovalProjectLimitApprovalCollection(Properties.New("Approvals"));
			}
		}

		public IOrdered<ApprovalProjectLimitDocument> Documents()
		{
			return _documents ?? OrderedHelper<ApprovalProjectLimitDocument>.Empty;
		}


		public ApprovalProjectLimit Document(ApprovalProjectLimitDocument document)
		{
			createDocuments();
			_documents!.Add(document);
			return this;
		}

		private void createDocuments()
		{
			if (_documents == null)
			{
				// This key must match the one read in onPropertiesSet, or documents added here
				// would not be found again when properties are reloaded.
				_documents = new ApprovalProjectLimitDocumentCollection(Properties.New("Documents"));
			}
		}
		public ApprovalProjectLimit() : base("ApprovalProjectLimit")
		{
		}

		public ApprovalProjectLimit(PropertyCollection properties) : base(properties)
		{
		}


		/// <summary>
		/// Runs the base behaviour first, then rewraps any nested collections already present. An
		/// absent key leaves the matching field as it was.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var approvalCollection = Properties.Properties("Approvals");
			if (approvalCollection != null)
			{
				_approvals = new ApprovalProjectLimitApprovalCollection(approvalCollection);
			}

			var documentCollection = Properties.Properties("Documents");
			if (documentCollection != null)
			{
				_documents = new ApprovalProjectLimitDocumentCollection(documentCollection);
			}
		}
	}
}
