/*
 * Describes a numeric input field bound to a path or path expression. It sets limits on the value
 * range, total length and decimal places, and carries an optional display format. Each getter
 * reads its key from the shared properties and falls back to a fixed default. Each setter writes
 * the key and returns the field for chaining. Both the type string and the default property-set
 * name are Number.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Number : PathExpressionField<Number>
    {
        public override string Type
        {
            get { return Names.Number; }
        }

        [Bindable(true)]
        public decimal MinValue()
        {
            // Unset bounds give a range of -999999999 through 999999999, symmetric around zero.
            const decimal DefaultMinValue = -999999999;
            return Properties.DecimalOrDefault(Names.MinValue, DefaultMinValue).Value;
        }

        public Number MinValue(decimal minValue)
        {
            Properties.Decimal(Names.MinValue, minValue );
            return this;
        }

        [Bindable(true)]
        public decimal MaxValue()
        {
            const decimal DefaultMaxValue = 999999999;
            return Properties.DecimalOrDefault(Names.MaxValue, DefaultMaxValue).Value;
        }

        public Number MaxValue(decimal maxValue)
        {
            Properties.Decimal(Names.MaxValue, maxValue );
            return this;
        }

        [Bindable(true)]
        public int MaxLength()
        {
            // An unset MaxLength reads as 0.
            const int DefaultMaxValue = 0;
            return Properties.IntOrDefault(Names.MaxLength, DefaultMaxValue).Value;
        }

        public Number MaxLength(int maxLength)
        {
            Properties.Int(Names.MaxLength, maxLength);
            return this;
        }

        [Bindable(true)]
        public int MaxDecimalPlaces()
        {
            // MaxDecimalPlaces also reads as 0 when unset.
            const int DefaultMaxValue = 0;
            return Properties.IntOrDefault(Names.MaxDecimalPlaces, DefaultMaxValue).Value;
        }

        public Number MaxDecimalPlaces(int maxDecimalPlaces)
        {
            Properties.Int(Names.MaxDecimalPlaces, maxDecimalPlaces);
            return this;
        }

        [Bindable(true)]
        public string Format()
        {
            // Unlike the limits, Format is read with no default value passed in.
            return Properties.String("Format");
        }
        public Number Format(string format)
        {
            Properties.String("Format", format);
            return this;
        }

        #region Constructors
        /// <summary>
        /// The parameterless constructor names the property set Number, the same string that Type
        /// returns.
        /// </summary>
        public Number() : base(Names.Number)
        {
        }

        public Number(PropertyCollection properties) : base(properties)
        {
        }
        #endregion

        #region Methods
        #endregion

        #region Nested types

        private static class Names
        {
            public const string Number = "Number";
            public const string MinValue = "MinValue";
            public const string MaxValue = "MaxValue";
            public const string MaxLength = "MaxLength";
            public const string MaxDecimalPlaces = "MaxDecimalPlaces";
        }
        #endregion

    }
}
