/*
 * A method-only attribute, not an EditorAttribute, that pairs a parent Type with a name. Both
 * values are stored unchecked and are fixed after construction.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class DefaultParentValueAttribute : Attribute
    {
        public DefaultParentValueAttribute(Type parentType, string name)
        {
            ParentType = parentType;
            Name = name;
        }

        public Type ParentType { get; private set; }

        public string Name { get; private set; }
    }
}
