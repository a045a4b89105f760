/*
 * Extends the operations progress record with refreshed data: contacts, a company id to name map,
 * partitions with their groups, and saved users keyed by string.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.user
{
    public class UserContactsRefreshInfo : UserContactsOperationsInfo
    {
        public List<UserContactInfo> UserContacts { get;set;}

        public Dictionary<long, string> Companies { get; set; }

        public List<UsersPartitionAndGroups> PartitionsAndGroups { get; set; }

        public Dictionary<string, long> SavedUsers { get; set; }
    }
}
