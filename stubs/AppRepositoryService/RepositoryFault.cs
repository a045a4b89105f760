// Stand-in for the app repository web service: only what the routes WebServiceClient calls need.
using System;
using System.Collections.Generic;
using AppRepository.Client;

namespace AppRepositoryService
{
    /// <summary>
    /// A failed request: Program answers it with the status code, the reason phrase
    /// "AppRepositoryError" and the errors as a JSON list, which the client reads back.
    /// </summary>
    public class RepositoryFault : Exception
    {
        public int StatusCode { get; }
        public List<AppRepositoryError> Errors { get; }

        public RepositoryFault(int statusCode, List<AppRepositoryError> errors)
            : base(string.Join(", ", errors))
        {
            StatusCode = statusCode;
            Errors = errors;
        }

        public RepositoryFault(int statusCode, ErrorType errorType, string message)
            : this(statusCode, new List<AppRepositoryError> { new AppRepositoryError(errorType, message) })
        {
        }
    }
}
