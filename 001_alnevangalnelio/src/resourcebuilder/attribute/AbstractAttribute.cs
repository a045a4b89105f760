using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    /// <summary>
    /// Specifies the AbstractAttribute type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class AbstractAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the AbstractAttribute class.
        /// </summary>
        public AbstractAttribute()
        {
        }
    }
}
