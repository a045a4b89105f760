/*
 * Carries the outcome of an operation on project limits: an optional error message and a list of
 * PartitionApprovalProjectLimit items, both kept in the Properties bag. The list is created lazily
 * under "ApprovalProjectLimits" on the first add. It is rewrapped in onPropertiesSet when the
 * loaded properties already hold it.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApprovalProjectLimitOperationResult : Propertied
	{
		private ApprovalProjectLimitCollection? _approvalProjectLimits;
		/// <summary>
		/// True exactly when ErrorMessage returns a string with at least one character; a null
		/// message counts as no error.
		/// </summary>
		public bool HasErrors => !string.IsNullOrEmpty(ErrorMessage());
		public string? ErrorMessage()
		{
			return Properties.String("ErrorMessage");
		}

		public ApprovalProjectLimitOperationResult ErrorMessage(string role)
		{
			Properties.String("ErrorMessage", role);
			return this;
		}

		public ApprovalProjectLimitOperationResult() : base("ApprovalProjectLimitOperationResult")
		{
		}

		public ApprovalProjectLimitOperationResult(PropertyCollection properties) : base(properties)
		{
		}

		public IOrdered<PartitionApprovalProjectLimit> ApprovalProjectLimits()
		{
			// Reading never creates the list; an empty ordered instance is returned until
			// something is added or loaded.
			return _approvalProjectLimits ?? OrderedHelper<PartitionApprovalProjectLimit>.Empty;
		}

		public ApprovalProjectLimitOperationResult ApprovalProjectLimit(PartitionApprovalProjectLimit approvalProjectLimit)
		{
			createApprovalProjectLimits();
			_approvalProjectLimits!.Add(approvalProjectLimit);
			return this;
		}

		private void createApprovalProjectLimits()
		{
			if (_approvalProjectLimits == null)
			{
				// This key must equal the one read in onPropertiesSet so that added limits are
				// found again after a reload.
				_approvalProjectLimits = new ApprovalProjectLimitCollection(Properties.New("ApprovalProjectLimits"));
			}
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var approvalProjectLimits = Properties.Properties("ApprovalProjectLimits");
			if (approvalProjectLimits != null)
			{
				_approvalProjectLimits = new ApprovalProjectLimitCollection(approvalProjectLimits);
			}
		}
	}
}
