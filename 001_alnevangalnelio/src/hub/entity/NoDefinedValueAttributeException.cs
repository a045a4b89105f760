/*
 * Exception whose message reads "<name> does not have a defined value".
 */
using System;
namespace alnevan.galnelio.hub.entity
{
    public class NoDefinedValueAttributeException : Exception
    {
        public NoDefinedValueAttributeException(string name)
            : base($"{name} does not have a defined value")
        {
        }
    }
}
