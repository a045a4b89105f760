/*
 * One change marker from the file manager, as returned inside ProjectMarkers. It holds the
 * marker's id, time and type, and the entity, instance and partitions it concerns.
 */
using System;

namespace alnevan.galnelio.kpi.domain.filemanager
{
    public class Marker
    {
        public long id { get; set; }
        public DateTime markerTime { get; set; }
        public string entityDefName { get; set; }
        public long entityId { get; set; }
        public long entityInstanceId { get; set; }
        public long entityPartitionId { get; set; }
        public long domainPartitionId { get; set; }
        public string type { get; set; }
    }
}
