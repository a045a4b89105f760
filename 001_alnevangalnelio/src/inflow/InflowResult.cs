/*
 * Result of running an inflow: its name and the working sets produced, with the list starting
 * empty.
 */
using System.Collections.Generic;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.inflow
{
    public class InflowResult
    {
        public string Name { get; set; }
        public List<WorkingSet> WorkingSets { get; set; }

        public InflowResult()
        {
            WorkingSets = new List<WorkingSet>();
        }
    }
}
