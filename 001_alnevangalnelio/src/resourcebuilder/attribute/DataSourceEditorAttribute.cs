/*
 * A method-only editor attribute that keeps the types passed as params. With no arguments,
 * IncludeTypes is an empty array rather than null.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class DataSourceEditorAttribute : EditorAttribute
    {
        public DataSourceEditorAttribute(params Type[] includeTypes)
        {
            IncludeTypes = includeTypes;
        }

        /// <summary>
        /// Unlike most properties here, this one has a public setter, so the list can be replaced
        /// after construction.
        /// </summary>
        public IEnumerable<Type> IncludeTypes { get; set; }
    }
}
