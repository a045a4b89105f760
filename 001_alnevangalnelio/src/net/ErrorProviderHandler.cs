/*
 * Message handler that reports failed HTTP requests through a static event shared by every
 * instance. A reply with a non-success status raises Errored with its status code, Date header,
 * URI and duration, and is still returned to the caller. A send that throws raises Errored with
 * WasException set and the exception message, then rethrows. Durations come from DateTime.Now
 * wall-clock readings taken before and after the inner send.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;

namespace alnevan.galnelio.net
{
    public class ErrorProviderHandler : DelegatingHandler
    {
        public static event EventHandler<HttpRequestErrorEventArgs> Errored;

        public ErrorProviderHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var startTime = DateTime.Now;
            try
            {
                var requestResult = await base.SendAsync(request, cancellationToken);
                if (!requestResult.IsSuccessStatusCode)
                {
                    var requestError = new HttpRequestError()
                    {
                        Date = requestResult.Headers.Date,
                        StatusCode = (int)requestResult.StatusCode,
                        RequestUri = request.RequestUri.ToString(),
                        RequestTimeInMilliseconds = (long)DateTime.Now.Subtract(startTime).TotalMilliseconds
                    };

                    Errored?.Invoke(this, new HttpRequestErrorEventArgs(requestError));
                }

                return requestResult;
            }
            catch (Exception ex)
            {
                // StatusCode stays 0 and Date null here, since no reply exists.
                var requestError = new HttpRequestError()
                {
                    RequestUri = request.RequestUri.ToString(),
                    RequestTimeInMilliseconds = (long)DateTime.Now.Subtract(startTime).TotalMilliseconds,
                    WasException = true,
                    ExceptionMessage = ex.Message
                };

                Errored?.Invoke(this, new HttpRequestErrorEventArgs(requestError));

                // A bare throw keeps the original stack trace for callers.
                throw;
            }
        }
    }
}
