/*
 * Defines a field visual whose only setting of its own is IsEnabled, stored in its property
 * collection under that key.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Country : Field<Country>
    {
        public override string Type
        {
            get
            {
                return "Country";
            }
        }

        [Bindable(true)]
        public bool IsEnabled()
        {
            // Supplying true as the default means an unset IsEnabled reads as enabled, and the
            // nullable result is unwrapped directly.
            return Properties.BoolOrDefault("IsEnabled", true).Value;
        }

        public Country IsEnabled(bool isEnabled)
        {
            Properties.Bool("IsEnabled", isEnabled);
            return this;
        }

        public Country() : base("Country") { }
        public Country(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string Country = "Country";
            public const string IsEnabled = "IsEnabled";
        }

    }
}
