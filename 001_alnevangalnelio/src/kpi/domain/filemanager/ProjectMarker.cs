/*
 * Holds the marker lists returned by the file manager's marker calls, and the per-project requests
 * that name an entity, a domain key and the last marker seen.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.filemanager
{
    public class ProjectMarkers
    {
        public List<Marker> markers { get; set; }

        public ProjectMarkers()
        {
            markers = new List<Marker>();
        }
    }

    public class ProjectMarkerInfo
    {
        public long EntityId { get; set; }
        public string DomainKey { get; set; }
        public long LastProjectMarker { get; set; }

        /// <summary>
        /// kpiFileManagerClient.BulkMarkers serializes a list of these to JSON as its request body.
        /// </summary>
        public ProjectMarkerInfo(long entityId, string domainKey, long lastProjectMarker)
        {
            EntityId = entityId;
            DomainKey = domainKey;
            LastProjectMarker = lastProjectMarker;
        }
    }
}
