/*
 * The exception thrown by the block script runtime. One constructor takes a plain message; the
 * other builds the message with string.Format.
 */
namespace alnevan.galnelio.blockscript.runtime
{
    using System;

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) 
            : base(message)
        {
        }

        /// <summary>
        /// The format arguments are applied with string.Format, so braces in the format string must
        /// be valid placeholders.
        /// </summary>
        public RuntimeException(string messageFormat, params object[] messageFormatParams) 
            : base(string.Format(messageFormat, messageFormatParams))
        {
        }
    }
}
