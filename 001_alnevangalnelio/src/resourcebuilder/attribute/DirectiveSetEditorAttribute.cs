/*
 * A method-only marker that derives from EditorAttribute; it carries no constructor arguments or
 * properties.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class DirectiveSetEditorAttribute : EditorAttribute
    {
        public DirectiveSetEditorAttribute()
        {
        }
    }
}
