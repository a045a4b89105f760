/*
 * Marker directive excluded from binding and with no settings; it is identified only by the root
 * name HardDelete, and the second constructor wraps loaded properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(false)]
    public class HardDeleteDirective : Directive
    {
        static class Names 
        {
            public const string HardDelete = "HardDelete";
        }

        public HardDeleteDirective() : base(Names.HardDelete) { }

        public HardDeleteDirective(PropertyCollection properties)
            : base(properties) { }
    }
}
