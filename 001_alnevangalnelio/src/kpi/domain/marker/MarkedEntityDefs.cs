/*
 * Wraps a list of entity definition names, started empty so callers can append.
 */
using System.Collections.Generic;
 
namespace alnevan.galnelio.kpi.domain.marker
{
    public class MarkedEntityDefs
    {
        public List<string> entitydefs { get; set; }
 
        public MarkedEntityDefs()
        {
            entitydefs = new List<string>();

        }
    }
}
