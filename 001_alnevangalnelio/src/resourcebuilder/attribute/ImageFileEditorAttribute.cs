using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    /// <summary>
    /// Specifies the ImageFileEditorAttribute type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class ImageFileEditorAttribute : EditorAttribute
    {
        /// <summary>
        /// Initializes a new instance of the ImageFileEditorAttribute type.
        /// </summary>
        public ImageFileEditorAttribute()
        {
        }
    }
}
