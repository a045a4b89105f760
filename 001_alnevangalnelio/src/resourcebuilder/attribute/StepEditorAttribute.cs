/*
 * A marker for methods or properties that derives from EditorAttribute and has no settings.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class StepEditorAttribute : EditorAttribute
    {
        public StepEditorAttribute()
        {
        }
    }
}
