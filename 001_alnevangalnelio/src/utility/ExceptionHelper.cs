/*
 * Builds a text report for an exception: a type-and-message line, optionally its stack trace, then
 * extra detail from one source only, chosen by the exception's exact type: the flattened inner
 * exceptions of an AggregateException, the error details of a PlatformException, or else the inner
 * exception formatted recursively.
 */
using System;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.utility
{
    public static class ExceptionHelper
    {
        public static string FormatMessage(Exception exception, bool includeStackTrace = false)
        {
            StringBuilder sbErrors = new StringBuilder();
            sbErrors.AppendFormat("Type: {0} Message: {1}\r\n", exception.GetType().Name, exception.Message);
            if (includeStackTrace)
            {
                sbErrors.AppendLine(exception.StackTrace);
            }
            // This is an exact type match, so a subclass of either type takes the InnerException
            // branch instead.
            if (exception.GetType() == typeof(AggregateException))
            {
                AggregateException ag = exception as AggregateException;
                // Flatten lifts nested aggregates so each leaf gets one line, but the leaves' own
                // inner exceptions are not followed.
                foreach (Exception inner in ag.Flatten().InnerExceptions)
                {
                    sbErrors.AppendFormat("InnerException Type: {0} Message: {1}\r\n", inner.GetType().Name,
                        inner.Message);
                    if (includeStackTrace)
                    {
                        sbErrors.AppendLine(inner.StackTrace);
                    }
                }
            }
            else if (exception.GetType() == typeof(PlatformException))
            {
                PlatformException pf = exception as PlatformException;
                sbErrors.Append(string.Join("\r\n", pf.Errors.Select(o => o.Detail)));
            }
            else if (exception.InnerException != null)
            {
                sbErrors.Append(FormatMessage(exception.InnerException, includeStackTrace));
            }

            return sbErrors.ToString();
        }
    }
}
