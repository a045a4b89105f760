/*
 * Flat record of a contact's entity id, email, names and company, plus a groups string array.
 */
namespace alnevan.galnelio.kpi.domain.admin.group;

public class ContactWithGroups
{
    public long contactEntityId { get; set; }
    public string email { get; set; }
    public string firstName { get; set; }
    public string lastName { get; set; }
    public long companyEntityId { get; set; }
    public string companyName { get; set; }
    public string[] groups { get; set; }
}
