/*
 * Maps Guid.Empty to a null Guid? and passes every other value through.
 */
using System;

namespace alnevan.galnelio.utility
{
    public static class GuidHelper
    {
        public static Guid? NullIfEmpty(this Guid guid)
        {
            return guid != Guid.Empty ? guid : (Guid?)null;
        }
    }
}
