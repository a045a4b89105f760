/*
 * An editor attribute for methods or properties that carries ten boolean switches. Each switch is
 * set once through an optional constructor parameter and is read-only afterwards.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class EntityDefEditorAttribute : EditorAttribute
    {
        /// <summary>
        /// Both options default to true, so inherited defs and child paths are included unless
        /// turned off. The other options are off unless a member asks for them by name.
        /// </summary>
        public EntityDefEditorAttribute(bool includeInherited = true, bool provideForChildPaths = true,
            bool deprecatedEnabled = false, bool excludeInternal = false, bool optional = false, bool allowCreate = false,
            bool useMode = false, bool useChanges = false, bool enableEdit = false, bool prefixAppName = false)
        {
            // Each parameter is copied to the property of the same name. For example,
            // [EntityDefEditor(allowCreate: true)] leaves IncludeInherited and
            // ProvideForChildPaths true, sets AllowCreate true, and leaves the other seven false.
            IncludeInherited = includeInherited;
            ProvideForChildPaths = provideForChildPaths;
            DeprecatedEnabled = deprecatedEnabled;
            ExcludeInternal = excludeInternal;
            Optional = optional;
            AllowCreate = allowCreate;
            UseMode = useMode;
            UseChanges = useChanges;
            EnableEdit = enableEdit;
            PrefixAppName = prefixAppName;
        }

        /// <summary>
        /// Attribute arguments must be compile-time constants, so these values are fixed per
        /// annotated member and cannot vary at run time.
        /// </summary>
        public bool IncludeInherited { get; private set; }

        public bool ProvideForChildPaths { get; private set; }

        public bool DeprecatedEnabled { get; private set; }

        public bool ExcludeInternal { get; private set; }

        public bool Optional { get; private set; }

        public bool AllowCreate { get; private set; }

        public bool UseMode { get; private set; }

        public bool UseChanges { get; private set; }

        public bool EnableEdit { get; private set; }

        public bool PrefixAppName { get; private set; }
    }
}
