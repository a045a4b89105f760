using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    /// <summary>
    /// Specifies the MapDefEditorAttribute class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class MapDefEditorAttribute : EditorAttribute
    {   
    }
}
