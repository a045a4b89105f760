using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class PathEditorAttribute : EditorAttribute
    {
        /// <summary>
        /// The parameterless form leaves Name and ParentType null.
        /// </summary>
        public PathEditorAttribute()
        {
        }
        
        public PathEditorAttribute(string name, Type parentType = null)
        {
            ParentType = parentType;
            Name = name;
        }

        /// <summary>
        /// Gets the parent which defines the path to return.  If not available, looks to the next parent.
        /// </summary>
        public Type ParentType { get; private set; }

        /// <summary>
        /// Gets the name of the path.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Settable as a named argument, e.g. [PathEditor(DescendentsRelative = true)]; false by
        /// default.
        /// </summary>
        public bool DescendentsRelative { get; set; }
    }
}
