/*
 * One API log row: activity and request identifiers, start time, domain, partition, operation with
 * context, and four durations. The durations are plain longs that split the total into platform,
 * UI and network parts.
 */
using System;
 
namespace alnevan.galnelio.kpi.domain.logs
{
    public class apiActivityLogEntry
    {
        public Guid activityId { get; set; }
        public Guid requestId { get; set; }
        public DateTime startDateTime { get; set; }
        public long domainId { get; set; }
        public string operation { get; set; }
        public string operationContext { get; set; }
        public long partitionId { get; set; }
        public long platformDuration { get; set; }
        public long totalDuration { get; set; }
        public long uiDuration { get; set; }
        public long networkDuration { get; set; }

    }
}
