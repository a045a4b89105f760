/*
 * A method-only attribute that names a predicate method and a property, with an Inverse flag that
 * defaults to false. It is not an EditorAttribute, and all three values are fixed once
 * constructed.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class VisibilityConditionAttribute : Attribute
    {
        public VisibilityConditionAttribute(string visibilityConditionalMethod, string propertyName, bool inverse = false)
        {
            // Only the method name is kept as a string here; nothing looks the method up or checks
            // that it exists.
            VisibilityConditionalPredicate = visibilityConditionalMethod;
            PropertyName = propertyName;
            Inverse = inverse;
        }

        public string VisibilityConditionalPredicate { get; private set; }

        public string PropertyName { get; private set; }

        public bool Inverse { get; private set; }
    }
}
