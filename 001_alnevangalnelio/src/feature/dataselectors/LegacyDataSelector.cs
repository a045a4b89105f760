/*
 * Data selector named "LegacyDataSelector" that stores five strings in its property collection: a
 * data source name, an attribute prefix, and the display, value and description attribute names.
 * Each has a getter and a setter that returns the selector for chaining. Each key is the literal
 * that matches the member's name.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.dataselectors
{
    public class LegacyDataSelector : DataSelector<LegacyDataSelector>
    {
        /// <summary>
        /// This name must match the literal that DataSelectorCollection.CreateDataSelector checks,
        /// or that factory returns null for loaded selectors of this kind.
        /// </summary>
        public LegacyDataSelector() : base("LegacyDataSelector") { }
        public LegacyDataSelector(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string DataSourceName() => Properties.String("DataSourceName");
        public LegacyDataSelector DataSourceName(string dataSourceName)
        {
            Properties.String("DataSourceName", dataSourceName);
            return this;
        }

        /// <summary>
        /// The value is stored as given; nothing here checks that the prefix or the attribute names
        /// below are non-empty.
        /// </summary>
        [Bindable(true)]
        public string SelectorAttributePrefix() => Properties.String("SelectorAttributePrefix");
        public LegacyDataSelector SelectorAttributePrefix(string prefix)
        {
            Properties.String("SelectorAttributePrefix", prefix);
            return this;
        }

        [Bindable(true)]
        public string SelectorDisplayAttributeName() => Properties.String("SelectorDisplayAttributeName");
        public LegacyDataSelector SelectorDisplayAttributeName(string displayAttributeName)
        {
            Properties.String("SelectorDisplayAttributeName", displayAttributeName);
            return this;
        }

        [Bindable(true)]
        public string SelectorValueAttributeName() => Properties.String("SelectorValueAttributeName");
        public LegacyDataSelector SelectorValueAttributeName(string valueAttributeName)
        {
            Properties.String("SelectorValueAttributeName", valueAttributeName);
            return this;
        }

        [Bindable(true)]
        public string SelectorDescriptionAttributeName() => Properties.String("SelectorDescriptionAttributeName");
        public LegacyDataSelector SelectorDescriptionAttributeName(string descriptionAttributeName)
        {
            Properties.String("SelectorDescriptionAttributeName", descriptionAttributeName);
            return this;
        }
    }
}
