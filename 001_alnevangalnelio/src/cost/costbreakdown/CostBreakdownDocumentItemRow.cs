/*
 * Represents a document item row of a cost breakdown. It is identified by its own id, its parent's
 * id and its document's id, all held as long properties. Its row type is Types.DocumentItem.
 */
using System;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.costbreakdown
{
    public class CostBreakdownDocumentItemRow : CostBreakdownRow
    {
        public static class Names
        {
            public const String DocumentItem = "DocumentItem";
            public const String Id = "Id";
            public const String ParentId = "ParentId";
            public const String DocumentId = "DocumentId";
            public const String Label = "Label";
        }
        public Int64 Id() { return Properties.Long("Id"); }
        public CostBreakdownDocumentItemRow Id(Int64 id) { Properties.Long("Id", id); return this; }
        public Int64 ParentId() { return Properties.Long("ParentId"); }
        public CostBreakdownDocumentItemRow ParentId(Int64 id) { Properties.Long("ParentId", id); return this; }
        public Int64 DocumentId() { return Properties.Long("DocumentId"); }
        public CostBreakdownDocumentItemRow DocumentId(Int64 id) { Properties.Long("DocumentId", id); return this; }

        /// <summary>
        /// The label is not a stored property of the row. It is read from the first column value
        /// whose column name is exactly Label, and it is null when no such value exists.
        /// </summary>
        public string Label()
        {
            var labelColumnValue = ColumnValues().FirstOrDefault(o => o.ColumnName() == "Label");
            return (labelColumnValue != null) ? labelColumnValue.String() : null;
        }

        public CostBreakdownDocumentItemRow() : base("DocumentItem") { }
        public CostBreakdownDocumentItemRow(PropertyCollection properties) : base(properties) { }

        public override Types RowType() { return Types.DocumentItem; }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
    }
}
