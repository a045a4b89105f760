/*
 * Pairs a list of contacts to update with a last-updated timestamp.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.user
{
    public class UserContactsUpdateInfo
    {
        public List<UserContactInfo> UserContactsToUpdate { get;set;}

        public DateTime LastUpdated { get; set; }
    }
}
