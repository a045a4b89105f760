/*
 * One group log row: when, which group and partition, the named activity with its id, the acting
 * account and its user name, and a detail text.
 */
using System;
 
namespace alnevan.galnelio.kpi.domain.logs
{
    public class groupsActivityLogEntry
    {
        public DateTime Timestamp { get; set; }
        public long GroupId { get; set; }
        public long PartitionId { get; set; }
        public string ActivityName { get; set; }
        public long ActivityId { get; set; }
        public long ActivityAccountId { get; set; }
        public string AccountUserName { get; set; }
        public string ActivityDetail { get; set; }
    }
}
