/*
 * Declares the Divide link as a MathDataLink with no settings of its own. Its target path, items
 * path, items condition and result type all come from the base class.
 */
using alnevan.galnelio.hub.definition.directive;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class DivideDataLink : MathDataLink
    {
        protected static class Names
        {
            public const string Divide = "Divide";
        }

        public DivideDataLink()
            : base("Divide")
        {
        }

        public DivideDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
