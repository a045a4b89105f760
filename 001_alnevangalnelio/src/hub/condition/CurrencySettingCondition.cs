/*
 * A type condition for a currency setting selected by a stored Name.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition {
    public class CurrencySettingCondition : TypeCondition<CurrencySettingCondition> {

        public CurrencySettingCondition() : base("CurrencySetting") { }
        public CurrencySettingCondition(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [DisplayLabel]
        public string Name() {
            // Reads and writes the literal Name key rather than a constant from a Names class.
            return Properties.String("Name");
        }

        public CurrencySettingCondition Name(string name) {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// These public constants have the same text as the CurrencyProviderContext methods
        /// ProjectAvailableCurrenciesCount and HasMultipleCurrencies. They are plain strings, so
        /// renaming one side does not update the other.
        /// </summary>
        public static class CurrencySettingNames {
            public const string ProjectAvailableCurrenciesCount = "ProjectAvailableCurrenciesCount";
            public const string HasMultipleCurrencies = "HasMultipleCurrencies";
        }
    }
}
