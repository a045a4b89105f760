/*
 * Defines a chronicle directive with no settings of its own; it passes its own type to the generic
 * Directive base and names new instances "Chronicle".
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ChronicleDirective : Directive<ChronicleDirective>
    {
        public ChronicleDirective()
            : base(Names.Chronicle)
        {

        }

        public ChronicleDirective(PropertyCollection properties)
            : base(properties)
        {

        }

        public class Names
        {
            public const string Chronicle = "Chronicle";
        }
    }
}
