/*
 * Exception type that only passes its message to the base Exception.
 */
using System;

namespace alnevan.galnelio.token
{
    public class TokenReplacementException : Exception
    {
        public TokenReplacementException(string message) : base(message)
        {
        }
    }
}
