/*
 * A class marker with Inherited set to false, so a subclass of a marked class does not report it.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class TrimBaseNameAttribute : Attribute
    {
        public TrimBaseNameAttribute()
        {
        }
    }
}
