/*
 * Declares the Multiply link as a MathDataLink with no settings of its own. It is configured
 * entirely through the inherited To, ItemsPath, ToDataType and ItemsCondition.
 */
using alnevan.galnelio.hub.definition.directive;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class MultiplyDataLink : MathDataLink
    {
        protected static class Names
        {
            public const string Multiply = "Multiply";
        }

        public MultiplyDataLink()
            : base("Multiply")
        {
        }

        public MultiplyDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
