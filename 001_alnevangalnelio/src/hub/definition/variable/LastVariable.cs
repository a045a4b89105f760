using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// A VariableSet variable that gets the entire value of the last element within a list.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class LastVariable : ElementVariable
    {
        /// <summary>
        /// Holds the stored kind name; this class differs from its base only by returning Ordinal
        /// Last.
        /// </summary>
        public static class LastVariableNames
        {
            public const string Last = "Last";
        }

        /// <summary>
        /// Describes the order that entities are retrieved.
        /// </summary>
        public override Ordinal Ordinal() => variable.Ordinal.Last;

        /// <summary>
        /// Creates an instance of the Last Variable.
        /// </summary>
        public LastVariable()
            : base("Last")
        {
        }

        /// <summary>
        /// Creates an instance of the Last Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public LastVariable(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
