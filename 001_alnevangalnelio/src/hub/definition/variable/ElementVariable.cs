using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Represents the value of a given variable item from a parent Variable Element
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public abstract class ElementVariable : Variable<ElementVariable>
    {
        /// <summary>
        /// Subclasses choose which element to take by overriding Ordinal; the default is Index.
        /// </summary>
        public static class ElementVariableNames
        {
            public const string Element = "Element";
        }

        /// <summary>
        /// The optional Path to the VariableSet that contains the list entity.
        /// </summary>
        [ExpressionEditor]
        [Bindable(true)]
        public string Entities() => Properties.String("Entities");
        
        /// <summary>
        /// Overrides the optional default path to the VariableSet that contains the list entity.
        /// </summary>
        /// <param name="entities">The new optional context path.</param>
        /// <returns>this</returns>
        public ElementVariable Entities(string entities)
        {
            // An optional setting: when it is left unset, the evaluator decides which list to use.
            Properties.String("Entities", entities);
            return this;
        }

        /// <summary>
        /// Gets the ordinal type of this element variable; used to navigate individual elements of a list
        /// </summary>
        /// <returns>the ordinal type</returns>
        public virtual Ordinal Ordinal() => variable.Ordinal.Index;

        /// <summary>
        /// Creates an instance of the Element.
        /// </summary>
        public ElementVariable()
            : base("Element")
        { }

        /// <summary>
        /// Creates an instance of the Element.
        /// </summary>
        /// <param name="name">The name</param>
        public ElementVariable(string name)
            : base(name)
        { }

        /// <summary>
        /// Creates an instance of the Element.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public ElementVariable(PropertyCollection properties)
            : base(properties)
        { }
    }
}
