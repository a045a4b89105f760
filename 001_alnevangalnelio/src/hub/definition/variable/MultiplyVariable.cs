/*
 * Multiplication variable: a MathVariable registered under the name "Multiply", with no settings
 * beyond the inherited To, MaxScale and EmptyArgumentBehavior; both constructors just forward to
 * the base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class MultiplyVariable : MathVariable
    {
        private static class Names
        {
            public const string Multiply = "Multiply";
        }

        public MultiplyVariable() : base(Names.Multiply)
        {

        }

        public MultiplyVariable(PropertyCollection properties) : base(properties)
        {

        }
    }
}
