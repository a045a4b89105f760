/*
 * Describes one user contact row: name, email, a status text with its severity, group ids held in
 * a single string, license choices, and optional company, community, partition and existing
 * contact ids.
 */
namespace alnevan.galnelio.user
{
	public class UserContactInfo
	{
        public long Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Status { get; set; }
        public UserImportStatusSeverity StatusSeverity {get;set;}
        public string GroupIds { get; set; }
        public bool IsExistingUser { get; set; }
        public bool AssignLicense { get; set; }
        public bool AssignCostLicense { get; set; }
        /// <summary>
        /// These nullable ids use null for "no value" rather than zero.
        /// </summary>
        public long? CompanyId { get; set; }
        public long? CommunityId { get; set; }
        public long? PartitionId { get; set; }
        public long? ExistingContactId { get; set; }
        public bool ForceSave { get; set; }
    }
}
