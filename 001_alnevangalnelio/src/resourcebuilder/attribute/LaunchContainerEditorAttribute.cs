/*
 * A method-only editor attribute holding an add-method name and a remove-method name. Both strings
 * are stored as given, with no null or existence check here.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class LaunchContainerEditorAttribute : EditorAttribute
    {
        public LaunchContainerEditorAttribute(string addMethod, string removeMethod)
        {
            AddMethod = addMethod;
            RemoveMethod = removeMethod;
        }

        public string AddMethod { get; private set; }

        public string RemoveMethod { get; private set; }
    }
}
