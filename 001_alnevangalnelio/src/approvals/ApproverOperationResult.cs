/*
 * Carries the outcome of an approver operation: an optional error message and a list of Approver
 * items under "Approvers". The list is made on the first Approver call and rewrapped in
 * onPropertiesSet when the loaded properties already contain it. Approvers() returns an empty
 * ordered instance before either of these happens.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApproverOperationResult : Propertied
	{
		private ApproverCollection? _approvers;
		/// <summary>
		/// True exactly when ErrorMessage returns a string with at least one character.
		/// </summary>
		public bool HasErrors => !string.IsNullOrEmpty(ErrorMessage());
		public string? ErrorMessage()
		{
			return Properties.String("ErrorMessage");
		}

		public ApproverOperationResult ErrorMessage(string role)
		{
			Properties.String("ErrorMessage", role);
			return this;
		}

		public ApproverOperationResult() : base("ApproverOperationResult")
		{
		}

		public ApproverOperationResult(PropertyCollection properties) : base(properties)
		{
		}

		public IOrdered<Approver> Approvers()
		{
			return _approvers ?? OrderedHelper<Approver>.Empty;
		}

		public ApproverOperationResult Approver(Approver approvalConfigurationRole)
		{
			createApprovalConfigurationRoles();
			_approvers!.Add(approvalConfigurationRole);
			return this;
		}

		private void createApprovalConfigurationRoles()
		{
			if (_approvers == null)
			{
				_approvers = new ApproverCollection(Properties.New("Approvers"));
			}
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			// This key matches the one used in createApprovalConfigurationRoles, so the list
			// created there is the one found here.
			var roles = Properties.Properties("Approvers");
			if (roles != null)
			{
				_approvers = new ApproverCollection(roles);
			}
		}

		private static class Names
		{
			public const string ApproverOperationResult = "ApproverOperationResult";
			public const string ErrorMessage = "ErrorMessage";
			public const string Approvers = "Approvers";
		}
	}
}
