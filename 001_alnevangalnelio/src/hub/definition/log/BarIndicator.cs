/*
 * Defines the bar-style log indicator. Its only own setting is a colour string stored under
 * "Color", and its default constructor passes the name "Bar", the same key LogIndicatorFactory
 * matches.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.log
{
    [Bindable(true)]
    public class BarIndicator : LogIndicator<BarIndicator>
    {
        public BarIndicator() : base("Bar")
        {
        }
        public BarIndicator(PropertyCollection properties) :
            base(properties)
        {
        }

        [Bindable(true)]
        [ColorEditor]
        public string Color() { return Properties.String("Color"); }
        public BarIndicator Color(string color) { Properties.String("Color", color); return this; }
    }
}
