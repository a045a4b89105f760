using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    /// <summary>
    /// The parameterless form leaves Name and ParentType null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class EntityDefAttributeEditorAttribute : EditorAttribute
    {
        public EntityDefAttributeEditorAttribute()
        {
        }

        /// <summary>
        /// A null parentType means no parent type is named.
        /// </summary>
        public EntityDefAttributeEditorAttribute(string name, Type parentType = null)
        {
            ParentType = parentType;
            Name = name;
        }

        /// <summary>
        /// Gets the parent which defines the path to the parent entity def's inherited attributes.  If not available, looks to the next parent.
        /// </summary>
        public Type ParentType { get; private set; }

        /// <summary>
        /// Gets the name of the path.
        /// </summary>
        public string Name { get; private set; }
    }
}
