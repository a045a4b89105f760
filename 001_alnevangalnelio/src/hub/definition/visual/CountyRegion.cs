/*
 * Defines a field visual for a county or region whose only setting of its own is IsEnabled, kept
 * under that key in its property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class CountyRegion : Field<CountyRegion>
    {
        public override string Type
        {
            get
            {
                return "CountyRegion";
            }
        }

        [Bindable(true)]
        public bool IsEnabled()
        {
            // An unset IsEnabled reads as true, so the field counts as enabled unless it is turned
            // off explicitly.
            return Properties.BoolOrDefault("IsEnabled", true).Value;
        }

        public CountyRegion IsEnabled(bool isEnabled)
        {
            Properties.Bool("IsEnabled", isEnabled);
            return this;
        }

        public CountyRegion() : base("CountyRegion") { }
        public CountyRegion(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string CountyRegion = "CountyRegion";
            public const string IsEnabled = "IsEnabled";
        }

    }
}
