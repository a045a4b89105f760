using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// A list variable that goes to the first entry in a list.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class FirstVariable : ElementVariable
    {
        /// <summary>
        /// Holds the stored kind name; this class differs from its base only by returning Ordinal
        /// First.
        /// </summary>
        public static class FirstVariableNames
        {
            public const string First = "First";
        }

        /// <summary>
        /// Describes the order that entities are retrieved.
        /// </summary>
        public override Ordinal Ordinal() => variable.Ordinal.First;

        /// <summary>
        /// Creates an instance of the First Variable.
        /// </summary>
        public FirstVariable()
            : base("First")
        {
        }

        /// <summary>
        /// Creates an instance of the First Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public FirstVariable(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
