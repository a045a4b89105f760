/*
 * Sealed exception type with only a parameterless constructor and no message of its own.
 */
using System;

namespace alnevan.resourcebuilder.kBuilder.Services.Error
{
    public sealed class PlatformNotAvailableException : Exception
    {
        public PlatformNotAvailableException()
        {
        }
    }
}
