/*
 * Links one partition id and label to a map from its group ids to a string per group.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.user
{
    public class UsersPartitionAndGroups
    {
        public long PartitionId { get; set; }
        public string PartitionLabel { get; set; }
        public Dictionary<long, string> GroupsInPartition { get; set; }

    }
}
