/*
 * Holds one cell of a cost breakdown row: the row type and column name that identify it, plus a
 * single Value key. That key can be written and read as text, integer, decimal or date, and the
 * typed setter called last decides what is stored. When Value is missing, the integer and decimal
 * readers return 0 and the date reader returns null.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.costbreakdown
{
    [Bindable(true)]
    public class CostBreakdownColumnValue : Propertied
    {
        public static class Names
        {
            public const string CostBreakdownColumnValue = "CostBreakdownColumnValue";
            public const String ColumnName = "ColumnName";
            public const String RowType = "RowType";
            public const String Value = "Value";
        }
        [Bindable(true)]
        public CostBreakdownRow.Types RowType() { return Properties.Enum<CostBreakdownRow.Types>("RowType"); }
        public CostBreakdownColumnValue RowType(CostBreakdownRow.Types rowType) { Properties.Enum("RowType", rowType); return this; }
        [Bindable(true)]
        public string ColumnName() { return Properties.String("ColumnName"); }
        public CostBreakdownColumnValue ColumnName(String columnName) { Properties.String("ColumnName", columnName); return this; }
        /// <summary>
        /// Builds the same row type, underscore, column name shape as CostBreakdownColumn.FullName,
        /// for example Code_Amount.
        /// </summary>
        public string FullName()
        {
            return RowType().ToString()+"_"+ColumnName();
        }
        [Bindable(true)]
        public string String() { return Properties.String("Value"); }
        public CostBreakdownColumnValue String(string value) { Properties.String("Value", value); return this; }
        [Bindable(true)]
        public Int64 Integer() { return Properties.IntOrDefault("Value", 0).Value; }
        public CostBreakdownColumnValue Integer(Int64 value) { Properties.Long("Value", value); return this; }
        [Bindable(true)]
        public Decimal Decimal() { return Properties.DecimalOrDefault("Value", default(decimal)).Value; }
        public CostBreakdownColumnValue Decimal(Decimal value) { Properties.Decimal("Value", value); return this; }

        [Bindable(true)]
        public DateTime? DateTime() { return Properties.DateTimeOrDefault("Value", null); }
        public CostBreakdownColumnValue DateTime(DateTime? value) { Properties.DateTime("Value", value); return this; }
        public CostBreakdownColumnValue() : base("CostBreakdownColumnValue") { }
        public CostBreakdownColumnValue(PropertyCollection properties) : base(properties) { }

    }
}
