/*
 * A marker attribute with no data, allowed once on a property and inherited by overrides.
 */
using System;

namespace alnevan.resourcebuilder.kBuilder.Inspectors.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    sealed class DateAttribute : Attribute
    {
        public DateAttribute()
        {
        }
    }
}
