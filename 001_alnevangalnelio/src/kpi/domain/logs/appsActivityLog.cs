/*
 * Wraps a list of app activity entries, started empty so callers can append at once.
 */
using System.Collections.Generic;
 
namespace alnevan.galnelio.kpi.domain.logs
{
    public class appsActivityLog
    {
        public List<appsActivityLogEntry> entries { get; set; }

        public appsActivityLog()
        {
            entries = new List<appsActivityLogEntry>();
        }
    }
}
