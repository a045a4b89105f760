/*
 * Base type for a work breakdown column held in a property collection, exposing Name, Path, Label
 * and DataType as chainable getter and setter pairs. The element name of the properties decides
 * the concrete kind: createColumnDefinition maps "Data", "CostUnit" and "Calculation" to
 * DataColumnDefinition, CostUnitColumnDefinition and CalculationColumnDefinition, and
 * ColumnDefinitionCollection uses it as its factory. The public Names class holds the element and
 * property names as constants.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.cost.feature
{
    [Bindable(true)]
    public class ColumnDefinition : Propertied
    {
        /// <summary>
        /// The name becomes the element name of a new property collection; subclasses pass the same
        /// strings that createColumnDefinition switches on, so a column built in code reads back as
        /// the same subclass.
        /// </summary>
        public ColumnDefinition(string name) : base(name)
        {
        }

        public ColumnDefinition(PropertyCollection properties) : base(properties)
        {
        }

        //<Data Name="VR000_F2_1" DataType="String"/>
        [Bindable(true)]
        public string Name() => Properties.String("Name");

        public ColumnDefinition Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string Path() => Properties.String("Path");

        public ColumnDefinition Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        //<Data Name="" DataType="String" Label="Cost Unit"/>
        [Bindable(true)]
        [LabelEditor]
        public string Label() => Properties.String("Label");

        public ColumnDefinition Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }
        //<Data Name="" DataType="String" Label="Cost Unit"/>
        [Bindable(true)]
        public EntityAttributeDataType DataType() => Properties.Enum<EntityAttributeDataType>(Names.DataType);

        /// <summary>
        /// Stores the enum under "DataType", the same key as Names.DataType used by the getter.
        /// </summary>
        public ColumnDefinition DataType(EntityAttributeDataType dataType)
        {
            Properties.Enum<EntityAttributeDataType>("DataType", dataType);
            return this;
        }
        internal static ColumnDefinition createColumnDefinition(PropertyCollection properties)
        {

            // Matching is on the exact, case-sensitive property name; anything else, including a
            // plain "ColumnDefinition", throws NotImplementedException.
            switch (properties.PropertyName)
            {
                case Names.Data: return new DataColumnDefinition(properties);
                case Names.CostUnit: return new CostUnitColumnDefinition(properties);
                case Names.Calculation: return new CalculationColumnDefinition(properties);
            }
            throw new NotImplementedException("Unknown column definition type '" + properties.PropertyName);
        }
        public static class Names
        {
            public const string ColumnDefinition = nameof(ColumnDefinition);

            public const string Data = nameof(Data);
            public const string CostUnit = nameof(CostUnit);
            public const string Calculation = nameof(Calculation);
            public const string Name = nameof(Name);
            public const string Label = nameof(Label);
            public const string Path = nameof(Path);
            public const string DataType = nameof(DataType);
        }
    }
}
