/*
 * Exception whose message reads "<name> is an invalid attribute name".
 */
using System;
namespace alnevan.galnelio.hub.entity
{
    public class InvalidAttributeNameException : Exception
    {
        public InvalidAttributeNameException(string attributeName)
            : base($"{attributeName} is an invalid attribute name")
        {
        }
    }
}
