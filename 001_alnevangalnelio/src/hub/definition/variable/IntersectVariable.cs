using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Gets the entities that are contained in the set of entities that are given by the two sets given as parameters.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class IntersectVariable : SetVariable
    {
        /// <summary>
        /// Holds the stored kind name; the operands come from SetVariable.
        /// </summary>
        public static class IntersectVariableNames
        {
            public const string Intersect = "Intersect";
        }

        /// <summary>
        /// Creates an instance of the Intersect Variable.
        /// </summary>
        public IntersectVariable()
            : base("Intersect")
        {
        }

        /// <summary>
        /// Creates an instance of the Intersect Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public IntersectVariable(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
