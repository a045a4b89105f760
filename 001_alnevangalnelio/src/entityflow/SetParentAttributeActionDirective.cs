/*
 * Holds the settings for a "SetParentAttribute" action in a property collection, with an attribute
 * name, a parent attribute name and a set operation. Getters read each value by its key in
 * `Names`, and setters write it and return the directive for chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.entityflow
{
    [Bindable(true)]
    public class SetParentAttributeActionDirective : EntityFlowActionPathedDirective
    {
        /// <summary>
        /// Parameterless construction tags the directive with its action name, while the collection
        /// overload reuses the given properties as they stand.
        /// </summary>
        public SetParentAttributeActionDirective() : base(Names.SetParentAttribute) { }

        public SetParentAttributeActionDirective(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [EntityDefAttributeEditor]
        public string AttributeName()
        {
            return Properties.String(Names.AttributeName);
        }

        public SetParentAttributeActionDirective AttributeName(string attributeName)
        {
            Properties.String(Names.AttributeName, attributeName);
            return this;
        }

        [Bindable(true)]
        [EntityDefAttributeEditor]
        public string ParentAttributeName()
        {
            return Properties.String(Names.ParentAttributeName);
        }

        public SetParentAttributeActionDirective ParentAttributeName(string attributeName)
        {
            Properties.String(Names.ParentAttributeName, attributeName);
            return this;
        }

        [Bindable(true)]
        public SetAttributeOperation SetAttributeOperation()
        {
            // The enum is fully qualified because, inside this class, the simple name
            // `SetAttributeOperation` resolves to this method. With no stored value the result is
            // `Default`.
            return Properties.EnumOrDefault<SetAttributeOperation>(Names.SetAttributeOperation, alnevan.galnelio.entityflow.SetAttributeOperation.Default);
        }

        /// <summary>
        /// The setter is named `Type` but writes the same key the `SetAttributeOperation()` getter
        /// reads.
        /// </summary>
        public SetParentAttributeActionDirective Type(SetAttributeOperation setAttributeOperation)
        {
            Properties.Enum<SetAttributeOperation>(Names.SetAttributeOperation, setAttributeOperation);
            return this;
        }

        static class Names
        {
            public const string SetParentAttribute = "SetParentAttribute";
            public const string AttributeName = "AttributeName";
            public const string ParentAttributeName = "ParentAttributeName";
            public const string SetAttributeOperation = "SetAttributeOperation";
        }
    }
}
