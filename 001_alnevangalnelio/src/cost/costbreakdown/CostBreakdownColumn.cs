/*
 * Describes one column of a cost breakdown layout: which row type it belongs to, its name, label
 * and group, and its type, data type, formula, width and selection. Every value lives in the
 * inherited property collection, and each setter returns the column so calls can be chained.
 * Several getters supply a default when nothing is stored. The Type text decides whether the
 * column is treated as a cost unit column or as an attribute column.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.cost.costbreakdown
{
    [Bindable(true)]
    public class CostBreakdownColumn : Propertied
    {
        /// <summary>
        /// Key names matching the literals the getters and setters below read and write.
        /// </summary>
        public static class Names
        {
            public const String Column = "Column";
            public const String Name = "Name";
            public const String Label = "Label";
            public const String RowType = "RowType";
            public const String AttributeName = "AttributeName";
            public const String Type = "Type";
            public const String DataType = "DataType";
            public const String GroupLabel = "GroupLabel";
            public const String GroupType = "GroupType";            
            public const String Formula = "Formula";
            public const String IsSelected = "IsSelected";
            public const String Width = "Width";
        }

        /// <summary>
        /// These are the Type values IsCostUnitColumn looks for. Comparisons against them are exact
        /// and case-sensitive.
        /// </summary>
        public static class ColumnTypes
        {
            public const String Data = "Data";
            public const String CostUnit = "Cost Unit";
            public const String Calculated = "Calculated";
        }
        
        public enum GroupTypes
        {
            None,
            Project,
            Code,
            Document,
            Totals
        }

        /// <summary>
        /// The width reported when no Width has been stored.
        /// </summary>
        public const int DefaultWidth = 12;

        [Bindable(true)]
        public CostBreakdownRow.Types RowType() { return Properties.EnumOrDefault("RowType", CostBreakdownRow.Types.None); }
        public CostBreakdownColumn RowType(CostBreakdownRow.Types rowType) { Properties.Enum("RowType", rowType); return this; }
        
        [Bindable(true)]
        public string Name() { return Properties.String("Name"); }
        public CostBreakdownColumn Name(String name) { Properties.String("Name", name); return this; }

        /// <summary>
        /// Joins the row type name and the column name with an underscore. For example, RowType
        /// Code and Name Amount give Code_Amount. CostBreakdownColumnValue.FullName builds a name
        /// of the same shape.
        /// </summary>
        public string FullName()
        {
            return RowType().ToString() + "_" + Name();
        }

        [Bindable(true)]
        public string AttributeName() { return Properties.String("AttributeName"); }
        public CostBreakdownColumn AttributeName(String name) { Properties.String("AttributeName", name); return this; }

        [Bindable(true)]
        [LabelEditor]
        public string Label() { return Properties.String("Label"); }
        public CostBreakdownColumn Label(String label) { Properties.String("Label", label); return this; }

        [Bindable(true)]
        [LabelEditor]
        public string GroupLabel() { return Properties.String("GroupLabel"); }
        public CostBreakdownColumn GroupLabel(String groupLabel) { Properties.String("GroupLabel", groupLabel); return this; }
        
        [Bindable(true)]
        public GroupTypes GroupType() { return Properties.EnumOrDefault("GroupType", GroupTypes.Code); }
        public CostBreakdownColumn GroupType(GroupTypes groupType) { Properties.Enum("GroupType", groupType); return this; }

        [Bindable(true)]
        public string Type() { return Properties.String("Type") ?? "Data"; }
        public CostBreakdownColumn Type(String type) { Properties.String("Type", type); return this; }

        [Bindable(true)]
        public string Formula() { return Properties.String("Formula"); }
        public CostBreakdownColumn Formula(String formula) { Properties.String("Formula", formula); return this; }
        
        [Bindable(true)]
        public EntityAttributeDataType DataType() { return Properties.EnumOrDefault("DataType", EntityAttributeDataType.Default); }
        public CostBreakdownColumn DataType(EntityAttributeDataType dataType) { Properties.Enum("DataType", dataType); return this; }

        [Bindable(true)]
        public bool IsSelected() { return Properties.BoolOrDefault("IsSelected", true).GetValueOrDefault(); }
        public CostBreakdownColumn IsSelected(bool isSelected) { Properties.Bool("IsSelected", isSelected); return this; }

        public int Width() { return Properties.IntOrDefault("Width", DefaultWidth).GetValueOrDefault(); }
        public CostBreakdownColumn Width(int width) { Properties.Int("Width", width); return this; }
        /// <summary>
        /// Returns true only for Cost Unit and Calculated. Any other Type, including Data or an
        /// unknown string, makes IsAttributeColumn true instead.
        /// </summary>
        public bool IsCostUnitColumn()
        {
            return Type()==ColumnTypes.CostUnit || Type()==ColumnTypes.Calculated;
        }
        public bool IsAttributeColumn() { return !IsCostUnitColumn(); }
        public CostBreakdownColumn() : base("Column") { }
        public CostBreakdownColumn(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
    }
}
