/*
 * Settable holder for a named range's row and column counts and the handling of values outside
 * them.
 */
using alnevan.galnelio.hub.definition.embeddedworksheet;

namespace alnevan.galnelio.hub.embeddedworksheet
{
    public class EmbeddedWorksheetRangeMetadata
    {
        public string RangeName { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }

        public EmbeddedWorksheetOutOfRangeBehavior OutOfRangeBehavior { get; set; }
    }
}
