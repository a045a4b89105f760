/*
 * Gives an items field numeric limits: a minimum and maximum value, a maximum length and a maximum
 * number of decimal places, all stored as integers in the shared properties. Getters fall back to
 * fixed defaults when a key is unset, and setters return the field for chaining. It uses the same
 * keys and defaults as Number but works in int rather than decimal, so values passed through these
 * setters are limited to the int range.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class NumberItemsField : ItemsField<NumberItemsField>
    {
        [Bindable(true)]
        public int MinValue()
        {
            // The defaults span -999999999 to 999999999, which fits well inside the int range of
            // about plus or minus 2.1 billion.
            const int DefaultMinValue = -999999999;
            return Properties.IntOrDefault(Names.MinValue, DefaultMinValue).Value;
        }

        public NumberItemsField MinValue(int minValue)
        {
            Properties.Int(Names.MinValue, minValue );
            return this;
        }

        [Bindable(true)]
        public int MaxValue()
        {
            const int DefaultMaxValue = 999999999;
            return Properties.IntOrDefault(Names.MaxValue, DefaultMaxValue).Value;
        }

        public NumberItemsField MaxValue(int maxValue)
        {
            Properties.Int(Names.MaxValue, maxValue );
            return this;
        }

        [Bindable(true)]
        public int MaxLength()
        {
            // Length and decimal places both read as 0 when unset.
            const int DefaultMaxValue = 0;
            return Properties.IntOrDefault(Names.MaxLength, DefaultMaxValue).Value;
        }

        public NumberItemsField MaxLength(int maxLength)
        {
            Properties.Int(Names.MaxLength, maxLength);
            return this;
        }

        [Bindable(true)]
        public int MaxDecimalPlaces()
        {
            const int DefaultMaxValue = 0;
            return Properties.IntOrDefault(Names.MaxDecimalPlaces, DefaultMaxValue).Value;
        }

        public NumberItemsField MaxDecimalPlaces(int maxDecimalPlaces)
        {
            Properties.Int(Names.MaxDecimalPlaces, maxDecimalPlaces);
            return this;
        }

        #region Constructors
        /// <summary>
        /// The property set is named Number, the same name the Number field uses.
        /// </summary>
        public NumberItemsField() : base(Names.Number)
        {
        }

        public NumberItemsField(PropertyCollection properties) : base(properties)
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
