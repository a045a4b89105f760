/*
 * Import column that adds a Sequence number, stored as an integer property, for columns created
 * under the CostCodeSegment type name that ImportColumn.Create maps back to this class.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import
{
    public class CostCodeSegmentColumn : ImportColumn
    {
        public int Sequence()
        {
            // Reads 0 when no Sequence has been stored.
            return Properties.IntOrDefault("Sequence", 0).Value;
        }
        public CostCodeSegmentColumn Sequence(int sequence)
        {
            Properties.Int("Sequence", sequence);
            return this;
        }

        public CostCodeSegmentColumn()
            : base(Names.CostCodeSegment)
        {
        }

        public CostCodeSegmentColumn(PropertyCollection properties)
            : base(properties)
        {
        }

        public static new class Names 
        {
            public const string CostCodeSegment = "CostCodeSegment";
        }
    }
}
