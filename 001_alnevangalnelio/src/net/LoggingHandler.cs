/*
 * Handler that captures the request line and headers and the body text before sending. It times
 * only the inner send, then passes all three to RequestLogging.Log. If the inner send throws,
 * nothing is logged.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Diagnostics;

namespace alnevan.galnelio.net
{
    public class LoggingHandler : DelegatingHandler
    {
        public LoggingHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var requestData = request.ToString();
            // A request without content logs "" as its body.
            var contentData = request.Content == null ? "" : await request.Content.ReadAsStringAsync();

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            var response = await base.SendAsync(request, cancellationToken);
            RequestLogging.Log(requestData, contentData, stopWatch.ElapsedMilliseconds);

            return response;
        }
    }
}
