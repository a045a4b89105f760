/*
 * A method-only editor attribute holding two method names, one for adding and one for removing.
 * Both strings are stored as given, with no null check and no check that such methods exist.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class AppHostsEditorAttribute : EditorAttribute
    {
        public AppHostsEditorAttribute(string addMethod, string removeMethod)
        {
            AddMethod = addMethod;
            RemoveMethod = removeMethod;
        }

        public string AddMethod { get; private set; }

        public string RemoveMethod { get; private set; }
    }
}
