/*
 * Returns what an email check found: names, email, whether the user exists, optional company,
 * community and contact ids, the company name and a multi-profile flag.
 */
namespace alnevan.galnelio.user
{
    public class UserEmailValidationResult
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public bool IsExistingUser { get; set; }
        public long? CompanyId { get; set; }
        public string CompanyName { get; set; }
        public long? CommunityId { get; set; }
        public long? ExistingContactId { get; set; }
        public bool IsMultiProfile { get; set; }
    }
}
