/*
 * Base for service clients: posts a request over HTTP, turns the raw reply into a ServiceResult
 * and hands it to a caller's handler, raising the PlatformService end and completed events around
 * the handler. A process-wide DefaultHandler, when set, receives result processing as a callback
 * and decides where it runs; when it is null, processing runs inline on the calling thread. Hub
 * results arrive already built and go through the same event and timing path. The static
 * HttpClientHandler is passed to each AsyncHttpClient this class creates.
 */
using Jint.Runtime;
using alnevan.galnelio.common;
using alnevan.galnelio.net;
using alnevan.galnelio.service.loader;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace alnevan.galnelio.service
{
    public abstract class ServiceBase

    {
        protected ILogger _logging;
        /// <summary>
        /// Null means results are processed directly; when set, it is given an Action that does the
        /// processing and must invoke it for the handler to run.
        /// </summary>
        private static Action<Action> _defaultHandler = null;
        private static HttpClientHandler _defaultHttpClientHandler = null;

        public static HttpClientHandler DefaultHttpClientHandler=> _defaultHttpClientHandler;
        public static void SetDefaultHttpClientHandler(HttpClientHandler defaultHttpClientHandler)
        {
            _defaultHttpClientHandler=defaultHttpClientHandler;
        }

        public static Action<Action> DefaultHandler => _defaultHandler;
        public static void SetDefaultHandler(Action<Action> defaultHandler)
        {
            _defaultHandler=defaultHandler;
        }

        public ServiceSettings ServiceSettings { get; protected set; }

        protected ServiceBase(ServiceSettings serviceSettings) 
        {
            _logging = Logger.Create(this.GetType().ToString());
            ServiceSettings = serviceSettings;
        }

        /// <summary>
        /// One loader is shared by all service instances.
        /// </summary>
        static ServiceResultLoader _serviceResultLoader = new ServiceResultLoader();

        protected void processApiServicePostResult(ServiceRequest serviceRequest, PostResult postResult, ApiServiceResultHandler serviceResultHandler)
        {
            if (_defaultHandler == null)
            {
                processApiServiceResult(serviceRequest, postResult, serviceResultHandler);
                return;
            }

            _defaultHandler.Invoke(() =>
            {
                processApiServiceResult(serviceRequest, postResult, serviceResultHandler);
            });
        }

        private void processApiServiceResult(ServiceRequest serviceRequest, PostResult postResult, ApiServiceResultHandler serviceResultHandler)
        {
            var serviceResult = _serviceResultLoader.CreateFromResult(postResult.DataResult, ServiceSettings.Session);
            long uiPlaytime = 0;

            try
            {
                PlatformService.onEndPlatformServiceRequest(serviceRequest, serviceResult, postResult.NetworkDuration, postResult.ResponseSize);

                var startTime = DateTime.UtcNow;
                // If the handler throws, uiPlaytime stays 0, the finally block still reports
                // completion, and the exception then propagates to the caller.
                serviceResultHandler(serviceResult);

                // Handler time only, e.g., a handler that runs for 40 ms gives 40; network time
                // comes from the PostResult.
                uiPlaytime = (long)DateTime.UtcNow.Subtract(startTime).TotalMilliseconds;
            }
            finally
            {
                PlatformService.onCompletePlatformServiceRequest(serviceRequest, serviceResult, postResult.NetworkDuration, uiPlaytime, postResult.ResponseSize);
            }
        }

        protected void processHubServiceResult(ServiceRequest serviceRequest, HubServiceResult serviceResult, long networkTime, long responseSize, HubServiceResultHandler serviceResultHandler)
        {
            if (_defaultHandler == null)
            {
                doProcessHubServiceResult(serviceRequest, serviceResult, networkTime, responseSize, serviceResultHandler);
                return;
            }

            _defaultHandler.Invoke(() => doProcessHubServiceResult(serviceRequest, serviceResult, networkTime, responseSize, serviceResultHandler));
        }

        /// <summary>
        /// Runs the hub path inline, bypassing DefaultHandler even when one is set.
        /// </summary>
        protected void processHubServiceResultNoHandler(ServiceRequest serviceRequest, HubServiceResult serviceResult, long networkTime, long responseSize, HubServiceResultHandler serviceResultHandler)
        {
            doProcessHubServiceResult(serviceRequest, serviceResult, networkTime, responseSize, serviceResultHandler);
        }

        protected async Task executeRequestAsync(ApiServiceRequest serviceRequest, string serverUrl, Dictionary<string, string> postData, Dictionary<string, string> httpHeaders, ApiServiceResultHandler serviceResultHandler)
        {
            var httpClient = new AsyncHttpClient(ServiceSettings.Timeout, DefaultHttpClientHandler);
            var startTime = DateTime.UtcNow;

            PostResult postResult;

            // A missing request, settings or session yields an empty token rather than null.
            var sessionToken = serviceRequest?.Settings?.Session?.CurrentSessionToken ?? "";

            if (ServiceSettings.Threading == ThreadingType.Synchronous)
            {
                // Synchronous mode blocks the calling thread until the post finishes, with
                // PostAsync started on a thread-pool thread; a failure surfaces as an
                // AggregateException from Result.
                postResult = Task.Run(() => httpClient.PostAsync(sessionToken, serverUrl, postData, httpHeaders)).Result;
            }
            else
            {
                postResult = await httpClient.PostAsync(sessionToken, serverUrl, postData, httpHeaders);
            }

            // With a null PostResult the handler is never called and no end or completed event is
            // raised.
            if (postResult != null)
            {
                // This path calls processApiServiceResult directly, so DefaultHandler is not used
                // here, unlike processApiServicePostResult.
                processApiServiceResult(serviceRequest, postResult, serviceResultHandler);
            }
        }
            private void doProcessHubServiceResult(ServiceRequest serviceRequest, HubServiceResult serviceResult, long networkTime, long responseSize, HubServiceResultHandler serviceResultHandler)
        {
            long hubPlaytime = 0;

            try
            {
                PlatformService.onEndPlatformServiceRequest(serviceRequest, serviceResult, networkTime, responseSize);

                var startTime = DateTime.UtcNow;
                serviceResultHandler(serviceResult);

                hubPlaytime = (long)DateTime.UtcNow.Subtract(startTime).TotalMilliseconds;
            }
            finally
            {
                PlatformService.onCompletePlatformServiceRequest(serviceRequest, serviceResult, networkTime, hubPlaytime, responseSize);
            }
        }
    }
}
