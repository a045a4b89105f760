/*
 * A marker for methods or properties that derives straight from Attribute, so a lookup for
 * EditorAttribute types will not match it.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class DisplayLabelAttribute : Attribute
    {
        public DisplayLabelAttribute()
        {
        }
    }
}
