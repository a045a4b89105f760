using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    /// <summary>
    /// Specifies the DesignerAttribute type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public abstract class DesignerAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the DesignerAttribute class.
        /// </summary>
        public DesignerAttribute()
        {
        }
    }
}
