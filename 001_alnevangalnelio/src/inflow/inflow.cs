/*
 * Input to an inflow run: its name, a partition given by path, id or entity id, the
 * ResolvePartition mode, and the list of sources, which starts empty. ToString returns only the
 * type name.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.inflow
{
    public class Inflow
    {
        public string PartitionPath { get; set; }
        public long PartitionId { get; set; }
        public long PartitionEntityId { get; set; }
        public ResolvePartitionType ResolvePartition { get; set; }
        public string Name { get; set; }

        public List<Source> Sources { get; set; }

        public Inflow()
        {
            Sources = new List<Source>();
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
