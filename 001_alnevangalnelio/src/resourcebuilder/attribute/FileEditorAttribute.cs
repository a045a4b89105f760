using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    /// <summary>
    /// Determines a property is a file and will be searched for in messages.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class FileEditorAttribute : EditorAttribute
    {
        /// <summary>
        /// Initializes a new instance of the FileEditorAttribute class.
        /// </summary>
        public FileEditorAttribute()
        {   
        }
    }
}
