/*
 * Defines the items-field form of a currency input, created with the "Currency" type name. Its
 * bounds, length, decimal places and currency type are kept in its property collection. Unlike
 * Currency, its bounds are int with defaults of minus and plus nine nines, and MaxDecimalPlaces
 * defaults to 0 rather than null.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class CurrencyItemsField : ItemsField<CurrencyItemsField>
    {
        [Bindable(true)]
        public int MinValue()
        {
            // Stored as int, so bounds here are limited to the int range; the default is nine
            // nines, negated.
            return Properties.IntOrDefault("MinValue", -999999999).Value;
        }

        public CurrencyItemsField MinValue(int minValue)
        {
            Properties.Int("MinValue", minValue);
            return this;
        }

        [Bindable(true)]
        public int MaxValue()
        {
            return Properties.IntOrDefault("MaxValue", 999999999).Value;
        }

        public CurrencyItemsField MaxValue(int maxValue)
        {
            Properties.Int("MaxValue", maxValue);
            return this;
        }

        [Bindable(true)]
        public int MaxLength()
        {
            return Properties.IntOrDefault("MaxLength", 0).Value;
        }

        public CurrencyItemsField MaxLength(int maxLength)
        {
            Properties.Int("MaxLength", maxLength);
            return this;
        }

        [Bindable(true)]
        public int MaxDecimalPlaces()
        {
            // Returns 0 when unset, and the setter takes a non-nullable int, so this value cannot
            // be cleared back to unset through this class.
            return Properties.IntOrDefault("MaxDecimalPlaces", 0).Value;
        }

        public CurrencyItemsField MaxDecimalPlaces(int maxDecimalPlaces)
        {
            Properties.Int("MaxDecimalPlaces", maxDecimalPlaces);
            return this;
        }

        [Bindable(true)]
        public CurrencyType CurrencyType()
        {
            // Defaults to Document when no currency type is stored, the same default as Currency
            // and CurrencySelector.
            return Properties.EnumOrDefault("CurrencyType", alnevan.galnelio.hub.definition.visual.CurrencyType.Document);
        }

        public CurrencyItemsField CurrencyType(CurrencyType selectionType)
        {
            Properties.Enum("CurrencyType", selectionType);
            return this;
        }

        public CurrencyItemsField() : base("Currency") { }
        public CurrencyItemsField(PropertyCollection properties) : base(properties) { }
        
        /// <summary>
        /// Key constants matching the string literals the methods pass to Properties; a renamed key
        /// has to change in both places.
        /// </summary>
        private static class Names
        {
            public const string Currency = "Currency";
            public const string CurrencyType = "CurrencyType";
            public const string MinValue = "MinValue";
            public const string MaxValue = "MaxValue";
            public const string MaxLength = "MaxLength";
            public const string MaxDecimalPlaces = "MaxDecimalPlaces";
        }
    }
}
