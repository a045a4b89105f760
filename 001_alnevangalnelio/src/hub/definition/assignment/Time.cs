/*
 * Assigns a time value to a variable. The value is stored as a nullable DateTime under "Value",
 * and the data type is reported as Time.
 */
using alnevan.galnelio.entity;
using System.ComponentModel;
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment
{
    [Bindable(true)]
    public class Time : VariableAssignment
    {

        /// <summary>
        /// Value is the same key as the base ValuePropertyName, so OverrideValueWithVariable writes
        /// to the field that Value() reads.
        /// </summary>
        internal static class Names
        {
            public const string Time = "Time";
            public const string Value = "Value";
        }

        [Bindable(true)]
        public System.DateTime? Value() => Properties.DateTimeOrDefault(Names.Value);

        public Time Value(System.DateTime? value)
        {
            Properties.DateTime(Names.Value, value);
            return this;
        }

        /// <summary>
        /// Fixes the reported type to Time, whatever value is stored.
        /// </summary>
        public override EntityAttributeDataType DataType() => EntityAttributeDataType.Time;

        //One of the "Required" constructors
        public Time() : base(Names.Time)
        {
        }

        public Time(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Builds the copy from Properties.Clone() through the property-collection constructor.
        /// </summary>
        public override object Clone() => new Time(Properties.Clone());
    }

}
