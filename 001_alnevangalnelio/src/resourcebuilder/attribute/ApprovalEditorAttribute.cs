/*
 * A method-only marker that derives from EditorAttribute and holds no settings of its own.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class ApprovalEditorAttribute : EditorAttribute
    {
        public ApprovalEditorAttribute()
        {
        }
    }
}
