using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Produces the result of two variables being divided.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class DivideVariable : MathVariable
    {
        /// <summary>
        /// Holds the stored kind name; the division itself comes from MathVariable or from the
        /// evaluator, not from this class.
        /// </summary>
        private static class Names
        {
            public const string Divide = "Divide";
        }

        /// <summary>
        /// Creates an instance of the Divide Variable.
        /// </summary>
        public DivideVariable()
            : base("Divide")
        { }

        /// <summary>
        /// Creates an instance of the Divide Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public DivideVariable(PropertyCollection properties)
            : base(properties)
        { }
    }
}
