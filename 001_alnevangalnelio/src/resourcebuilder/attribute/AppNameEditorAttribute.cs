/*
 * An editor attribute for methods or properties that carries two flags, IncludeSelf and
 * MultiValued. Both default to false, so a bare [AppNameEditor] leaves both off.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class AppNameEditorAttribute : EditorAttribute
    {
        public AppNameEditorAttribute(bool includeSelf = false, bool multiValued = false)
        {
            IncludeSelf = includeSelf;
            MultiValued = multiValued;
        }

        public bool IncludeSelf { get; private set; }

        public bool MultiValued { get; private set; }
    }
}
