/*
 * Condition stored under the name "ConfigurationData" with one string setting, Key, kept in
 * Properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    public class AccountDataCondition : TypeCondition<AccountDataCondition>
    {
        private static class Names
        {
            public const string Key = "Key";
        }

        [Bindable(true)][AppNameEditor(true)] public string Key() => Properties.String(Names.Key);
        /// <summary>
        /// Writes Key into Properties and returns this, so setter calls can be chained.
        /// </summary>
        public AccountDataCondition Key(string key) { Properties.String(Names.Key, key); return this; }

        /// <summary>
        /// The stored name is "ConfigurationData", not the class name, and that name is what a new
        /// instance is written under.
        /// </summary>
        public AccountDataCondition() : base("ConfigurationData")
        {
        }
        public AccountDataCondition(PropertyCollection properties) : base(properties)
        {
        }
    }
}
