/*
 * Wraps a list of project ids, started empty so callers can append.
 */
using System.Collections.Generic;
 
namespace alnevan.galnelio.kpi.domain.marker
{
    public class MarkedProjects
    {
        public List<long> ids { get; set; }
 
        public MarkedProjects()
        {
            ids = new List<long>();
        }
    }
}
