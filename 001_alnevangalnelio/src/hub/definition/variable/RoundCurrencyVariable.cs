/*
 * Defines a "RoundCurrency" variable with a target CurrencyType, an optional SourceCurrencyType
 * and a RoundingMode, all stored as enums in the property collection.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition.visual;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    public class RoundCurrencyVariable : Variable<RoundCurrencyVariable>
    {
        public static class Names
        {
            public const string RoundCurrency = "RoundCurrency";
        }

        public RoundCurrencyVariable() : base(Names.RoundCurrency)
        {

        }

        public RoundCurrencyVariable(PropertyCollection properties) : base(properties)
        {

        }

        public CurrencyType CurrencyType()
        {
            // Defaults to CurrencyType.Project when nothing is stored. visual.CurrencyType is
            // qualified because this method shares the type's name.
            return Properties.EnumOrDefault<CurrencyType>("CurrencyType", visual.CurrencyType.Project);
        }

        public RoundCurrencyVariable CurrencyType(CurrencyType currencyType)
        {
            Properties.Enum("CurrencyType", currencyType);
            return this;
        }

        public CurrencyType? SourceCurrencyType()
        {
            // Returns null when "SourceCurrencyType" is absent. The setter takes only a non-null
            // value, so this API cannot clear the setting once it has been written.
            return Properties.EnumOrNull<CurrencyType>("SourceCurrencyType");
        }

        public RoundCurrencyVariable SourceCurrencyType(CurrencyType currencyType)
        {
            Properties.Enum("SourceCurrencyType", currencyType);
            return this;
        }

        public RoundingMode RoundingMode()
        {
            // Falls back to RoundingMode.Default when the key is unset.
            return Properties.EnumOrDefault<RoundingMode>("RoundingMode", definition.variable.RoundingMode.Default);
        }

        public RoundCurrencyVariable RoundingMode(RoundingMode roundingMode)
        {
            Properties.Enum("RoundingMode", roundingMode);
            return this;
        }
    }
}
