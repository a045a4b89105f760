/*
 * Exception for property errors, carrying a message and an optional inner exception.
 */
using System;

namespace alnevan.galnelio.property
{
    public class PropertyException : Exception
    {
        public PropertyException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
