/*
 * Exception that carries an integer HTTP status code alongside its message.
 */
using System;

namespace alnevan.galnelio.net
{
    public class HttpClientException : Exception
    {
        public int StatusCode { get; set; }

        public HttpClientException(string errorMessage, int statusCode) : base (errorMessage)
        {
            StatusCode = statusCode;
        }
    }
}
