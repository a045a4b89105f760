/*
 * Wraps a list of group activity entries, started empty so callers can append at once.
 */
using System.Collections.Generic;
 
namespace alnevan.galnelio.kpi.domain.logs
{
    public class groupsActivityLog
    {
        public List<groupsActivityLogEntry> entries { get; set; }

        public groupsActivityLog()
        {
            entries = new List<groupsActivityLogEntry>();
        }
    }
}
