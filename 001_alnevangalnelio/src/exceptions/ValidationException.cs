using System;

namespace alnevan.galnelio.exceptions
{
    /// <summary>
    /// Thrown where a value is refused; the status code tells why.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(DataStatusCode statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }

        public DataStatusCode StatusCode { get; }
    }
}
