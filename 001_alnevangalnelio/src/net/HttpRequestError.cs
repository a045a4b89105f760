/*
 * Record filled by ErrorProviderHandler. Response fields describe error replies, while
 * WasException and ExceptionMessage describe sends that threw.
 */
using System;

namespace alnevan.galnelio.net
{
    public class HttpRequestError
    {
        //
        // Web Response stuff
        //
        public string RequestUri { get; set; }
        public int StatusCode { get; set; }
        public DateTimeOffset? Date { get; set; }
        public long RequestTimeInMilliseconds { get; set; }

        //
        // Exception stuff
        //
        public bool WasException { get; set; }
        public string ExceptionMessage { get; set; }
    }
}
