/*
 * Wraps a list of account activity entries, started empty so callers can append at once.
 */
using System.Collections.Generic;
 
namespace alnevan.galnelio.kpi.domain.logs
{
    public class accountsActivityLog
    {
        public List<accountsActivityLogEntry> entries { get; set; }

        public accountsActivityLog()
        {
            entries = new List<accountsActivityLogEntry>();
        }
    }
}
