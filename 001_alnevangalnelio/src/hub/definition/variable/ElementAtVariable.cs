using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// A VariableSet variable that gets is value by index.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class ElementAtVariable : ElementVariable
    {
        /// <summary>
        /// Holds the stored property keys; Index is also written as a literal below, so any change
        /// has to be made in both places.
        /// </summary>
        public static class ElementAtVariableNames
        {
            public const string ElementAt = "ElementAt";
            public const string Index = "Index";
        }

        /// <summary>
        /// The value context of this value variable.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string Index() => Properties.String("Index");

        /// <summary>
        /// Overrides the value context path of this value variable.
        /// </summary>
        /// <param name="index">New value context to use</param>
        /// <returns>this</returns>
        public ElementAtVariable Index(string index)
        {
            // The index is stored as a string, so it can hold an expression that is resolved later
            // rather than a fixed integer.
            Properties.String("Index", index);
            return this;
        }

        /// <summary>
        /// Describes the order that entities are retrieved.
        /// </summary>
        public override Ordinal Ordinal() => variable.Ordinal.Index;

        /// <summary>
        /// Creates an instance of the ElementAt Variable.
        /// </summary>
        public ElementAtVariable()
            : base("ElementAt")
        {
        }

        /// <summary>
        /// Creates an instance of the ElementAt Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public ElementAtVariable(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
