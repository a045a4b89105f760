/*
 * Pairs a segment definition with the segment's string Value and a ValueEntity, all settable and
 * initially null.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.workbreakdown
{
    public class WorkBreakdownSegment
    {
        public WorkBreakdownSegment()
        {
        }

        public WorkBreakdownSegmentDefinition Definition { get; set; }

        public string Value { get; set; }

        public Entity ValueEntity { get; set; }
    }
}
