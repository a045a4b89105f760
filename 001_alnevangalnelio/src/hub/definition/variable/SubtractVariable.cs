/*
 * Subtraction variable: a MathVariable registered under the name "Subtract", adding nothing to the
 * inherited To, MaxScale and EmptyArgumentBehavior settings.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class SubtractVariable : MathVariable
    {
        private static class Names
        {
            public const string Subtract = "Subtract";
        }

        public SubtractVariable() : base(Names.Subtract)
        {

        }

        public SubtractVariable(PropertyCollection properties) : base(properties)
        {

        }
    }
}
