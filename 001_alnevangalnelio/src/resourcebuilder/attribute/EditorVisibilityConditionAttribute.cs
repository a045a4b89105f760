/*
 * A method-only attribute that names a predicate method and a property, and carries an Inverse
 * flag. The flag defaults to false, so the condition is used as is unless true is passed.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class EditorVisibilityConditionAttribute : Attribute
    {
        public EditorVisibilityConditionAttribute(string editorVisibilityConditionalMethod, string propertyName, bool inverse = false)
        {
            // The parameter is called a method but is kept in the Predicate property as a plain
            // string. Nothing is resolved or checked here.
            EditorVisibilityConditionalPredicate = editorVisibilityConditionalMethod;
            PropertyName = propertyName;
            Inverse = inverse;
        }

        public string EditorVisibilityConditionalPredicate { get; private set; }

        public string PropertyName { get; private set; }

        public bool Inverse { get; private set; }
    }
}
