/*
 * A class-level attribute that may be applied several times, once for each property name it lists.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public sealed class HidePropertyAttribute : Attribute
    {
        public HidePropertyAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        /// <summary>
        /// Hide starts true, and nothing in this class changes it, so every instance reports true.
        /// </summary>
        public bool Hide { get; private set; } = true;
    }
}
