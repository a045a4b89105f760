using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Gets an array of entities that in the first set that are not in the second set.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class ExceptVariable : SetVariable
    {
        /// <summary>
        /// Holds the stored kind name; the two source sets come from SetVariable.
        /// </summary>
        public static class ExceptVariableNames
        {
            public const string Except = "Except";
        }

        /// <summary>
        /// Creates an instance of the Except Variable.
        /// </summary>
        public ExceptVariable()
            : base("Except")
        {
        }

        /// <summary>
        /// Creates an instance of the Except Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public ExceptVariable(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
