namespace alnevan.galnelio.kpi.domain.onboarding.quickaction
{
    /// <summary>
    /// Body of the invite call.
    /// </summary>
    public class InviteNewPersonRequest
	{
		//ID's
		/// <summary>
		/// External Company Employee ID
		/// </summary>
		public long ContactId { get; set; }
		/// <summary>
		/// Domain Company PartitionID.  Stored in contact when the company is not the
		/// host of the external contact
		/// </summary>
		public long DomainPartitionId { get; set; }
		/// <summary>
		/// Both template ids are sent; zero is the default for an unset id.
		/// </summary>
		public long InvitationTemplateId { get; set; }
		public long InvitationTemplateEntityId { get; set; }

		//Flags
		public bool AssignLicense { get; set; }
		/// <summary>
		/// Marks whether the invitation targets the current domain.
		/// </summary>
		public bool IsCurrentDomain {get; set; }
    }
}
