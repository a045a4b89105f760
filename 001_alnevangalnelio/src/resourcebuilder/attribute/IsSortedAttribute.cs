/*
 * Applies to classes or methods and stores one flag. The flag is true when the attribute is
 * written without arguments, and Inherited lets subclasses report it.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class IsSortedAttribute : Attribute
    {
        public IsSortedAttribute(bool isSorted = true)
        {
            IsSorted = isSorted;
        }

        public bool IsSorted { get; private set; }
    }
}
