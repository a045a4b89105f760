using System;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// The base of the client's own exceptions, carrying a message.
    /// </summary>
    public class BaseException : Exception
    {
        public BaseException(string message) : base(message)
        {
        }
    }
}
