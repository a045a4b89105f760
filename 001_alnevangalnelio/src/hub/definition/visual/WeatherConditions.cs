/*
 * Declares a field visual with no settings of its own, whose Type string "WeatherConditions" is
 * also the property name its parameterless constructor passes to the Field base.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class WeatherConditions : Field<WeatherConditions>
    {
        public WeatherConditions()
            : base("WeatherConditions")
        { }

        public WeatherConditions(PropertyCollection properties)
            : base(properties)
        { }

        public override string Type => "WeatherConditions";

        private class Names
        {
            public const string WeatherConditions = "WeatherConditions";
        };
    }
}
