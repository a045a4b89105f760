using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// The display currency defaults to Project when unset; the source currency has no default and
    /// is returned as null.
    /// </summary>
    public class FormattedCurrencyVariable : Variable<FormattedCurrencyVariable>
    {
        public static class Names
        {
            public const string FormattedCurrency = "FormattedCurrency";
        }

        /// <summary>
        /// The target currency type used for display.
        /// </summary>
        /// <returns>the target currency type</returns>
        public CurrencyType CurrencyType() => Properties.EnumOrDefault("CurrencyType", visual.CurrencyType.Project);

        /// <summary>
        /// Overrides the target currency type used for display.
        /// </summary>
        /// <param name="currencyType">the target currency type.</param>
        /// <returns>this</returns>
        public FormattedCurrencyVariable CurrencyType(CurrencyType currencyType)
        {
            // Stored as an enum name, so renaming an enum member would break definitions that are
            // already stored.
            Properties.Enum("CurrencyType", currencyType);
            return this;
        }

        /// <summary>
        /// The source currency Type on which formatting conducted.
        /// </summary>
        /// <returns>the source currency type</returns>
        public CurrencyType? SourceCurrencyType() => Properties.EnumOrNull<CurrencyType>("SourceCurrencyType");

        /// <summary>
        /// Overrides the source currency type used on which formatting conducted.
        /// </summary>
        /// <param name="currencyType">the source currency type</param>
        /// <returns>this</returns>
        public FormattedCurrencyVariable SourceCurrencyType(CurrencyType currencyType)
        {
            // Once set, this can only be changed to another value, because the setter takes a
            // non-nullable type and so cannot clear it.
            Properties.Enum("SourceCurrencyType", currencyType);
            return this;
        }

        /// <summary>
        /// Creates an instance of the Formatted Currency Variable.
        /// </summary>
        public FormattedCurrencyVariable()
            : base("FormattedCurrency")
        { }

        /// <summary>
        /// Creates an instance of the Formatted Currency Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public FormattedCurrencyVariable(PropertyCollection properties)
            : base(properties)
        { }

    }
}
