using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class EntityDefEditorAttribute : EditorAttribute
    {
        /// <summary>
        /// Both options default to true, so inherited defs and child paths are included unless
        /// turned off.
        /// </summary>
        public EntityDefEditorAttribute(bool includeInherited = true, bool provideForChildPaths = true)
        {
            IncludeInherited = includeInherited;
            ProvideForChildPaths = provideForChildPaths;
        }

        public bool IncludeInherited { get; private set; }

        public bool ProvideForChildPaths { get; private set; }
    }
}
