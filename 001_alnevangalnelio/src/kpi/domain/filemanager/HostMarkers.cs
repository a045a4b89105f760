/*
 * Wraps the last marker seen for each domain partition and is sent as the body of
 * kpiFileManagerClient.HostMarkers.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.filemanager
{
    public class HostMarkers
    {
        public List<LastDomainPartitionMarker> lastProjectMarkers { get; set; }

        public HostMarkers()
        {
            // Starting with an empty list lets callers use AddRange without a null check.
            lastProjectMarkers = new List<LastDomainPartitionMarker>();
        }
    }

    public class LastDomainPartitionMarker
    {
        public long domainPartitionId { get; set; }
        public long lastMarker { get; set; }
    }
}
