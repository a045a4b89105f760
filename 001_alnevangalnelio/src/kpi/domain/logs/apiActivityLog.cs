/*
 * Wraps a list of API activity entries, started empty so callers can append at once.
 */
using System.Collections.Generic;
 
namespace alnevan.galnelio.kpi.domain.logs
{
    public class apiActivityLog
    {
        public List<apiActivityLogEntry> entries { get; set; }

        public apiActivityLog()
        {
            entries = new List<apiActivityLogEntry>();
        }
    }
}
