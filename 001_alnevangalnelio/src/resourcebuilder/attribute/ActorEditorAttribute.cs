/*
 * A method-only marker that derives from EditorAttribute; it holds no data, so only its presence
 * can matter.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class ActorEditorAttribute : EditorAttribute
    {
        public ActorEditorAttribute()
        {
        }
    }
}
