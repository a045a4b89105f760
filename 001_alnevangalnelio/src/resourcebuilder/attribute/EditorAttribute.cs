/*
 * An unsealed base class for the editor markers. It has no AttributeUsage, so it may target
 * anything.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    public class EditorAttribute : Attribute
    {
        public EditorAttribute()
        {
        }
    }
}
