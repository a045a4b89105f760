/*
 * A method-only editor attribute that records one property name as a string. Nothing here checks
 * that the name is non-null or that such a property exists.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class LookupListValueEditorAttribute : EditorAttribute
    {
        public LookupListValueEditorAttribute(string lookupListPropertyName) 
        {
            LookupListPropertyName = lookupListPropertyName;
        }

        /// <summary>
        /// Gets the name of the lookup list property.
        /// </summary>
        public string LookupListPropertyName { get; private set; }
    }
}
