/*
 * A class-level attribute holding one flag, which is true unless false is passed. Because
 * Inherited is true, derived classes report it too.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class IsDocumentationVisibleAttribute : Attribute
    {
        public IsDocumentationVisibleAttribute(bool isDocumentationVisible = true)
        {
            IsDocumentationVisible = isDocumentationVisible;
        }

        public bool IsDocumentationVisible { get; private set; }
    }
}
