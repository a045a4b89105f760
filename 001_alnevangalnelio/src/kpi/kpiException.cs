/*
 * Exception carrying a service error code and message together with an HTTP status, which defaults
 * to BadRequest when a constructor does not supply one.
 */
using System;
using System.Net;

namespace alnevan.galnelio.kpi
{
    public class kpiException : Exception
    {
        public kpiExceptionInfo Info { get; protected set; }

        public HttpStatusCode StatusCode { get; set; } = HttpStatusCode.BadRequest;

        public kpiException(string errorCode, string message)
        {
            Info = new kpiExceptionInfo() {errorCode = errorCode, message = message};
        }

        public kpiException(string errorCode, string message, HttpStatusCode statusCode)
        {
            Info = new kpiExceptionInfo() {errorCode = errorCode, message = message};
            StatusCode = statusCode;
        }

        public kpiException(kpiExceptionInfo exceptionInfo, HttpStatusCode statusCode)
        {
            Info = exceptionInfo;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Built from Info rather than passed to the base Exception; code "E1" with message "bad"
        /// gives "E1:bad", and a null Info gives ":".
        /// </summary>
        public override string Message { get { return Info?.errorCode + ":" + Info?.message; } }
    }
}
