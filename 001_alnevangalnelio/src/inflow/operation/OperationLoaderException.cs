/*
 * Exception for operation loading errors. The second constructor formats its message with
 * String.Format, so a malformed format string throws FormatException instead.
 */
using System;

namespace alnevan.galnelio.inflow.operation
{
    public class OperationLoaderException : Exception
    {
        public OperationLoaderException(string message)
            : base(message)
        {

        }

        public OperationLoaderException(string messageFormat, params object[] messageFormatParameters)
            : base(String.Format(messageFormat, messageFormatParameters))
        {

        }
    }
}
