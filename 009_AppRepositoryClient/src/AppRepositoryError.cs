/*
 * Error types raised by the repository client when a service call fails. AppRepositoryError holds
 * the context of one failure. AppRepositoryException carries a list of them and composes its
 * Message from their text, and AuthenticationException stands apart for requests the service
 * rejects as unauthorized.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AppRepository.Client
{
    using AppRepository.Common;
    public class AppRepositoryError
    {
        public string User { get; set; }
        public string DevGroup { get; set; }
        public string App { get; set; }
        public long ExpectedRevisionId { get; set; }
        public long ProvidedRevisionId { get; set; }
        public ErrorType ErrorType { get; set; }
        public string Message { get; set; }

        public AppRepositoryError()
        {

        }
        public AppRepositoryError(ErrorType errorType, string message)
        {
            ErrorType = errorType;
            Message = message;
        }
        public override string ToString()
        {
            // Formats as type, group.app and message, for example General Dev.App failed; with
            // DevGroup and App unset the middle shows only the dot.
            return $"{ErrorType} {DevGroup}.{App} {Message}";
        }
    }
    public class AppRepositoryException : Exception
    {
        public List<AppRepositoryError> Errors { get; set; }
        public AppRepositoryException(List<AppRepositoryError> errors)
        {
            Errors = errors;
        }
        public AppRepositoryException(AppRepositoryError error)
            :this(new List<AppRepositoryError>() { error })
        { }

        public override string Message 
        { 
            get 
            {
                // With no list the base Exception text is used; otherwise each error's ToString is
                // joined with commas, and null entries add empty text.
                if (Errors == null)
                {
                    return base.Message;
                }
                return string.Join(", ", Errors.Select(o => o?.ToString() ?? ""));
            } 
        }
    }

    public class AuthenticationException : Exception
    {
        public AuthenticationException(string message) : base(message) { }
    }
}
