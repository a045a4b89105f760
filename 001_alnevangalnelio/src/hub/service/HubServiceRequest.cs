/*
 * Sends a hub event and its entity data to the hub service and returns the unpacked reply. Each
 * call creates a writer sink, packs the entities and event through it, builds a request with the
 * session's domain query parameters, uploads the packed data and posts it. The reply is unpacked
 * with a reader sink that holds the writer's id map. Submit reports through a callback and
 * SubmitAsync through a returned task; both turn a failed post into a ServiceCall carrying one
 * error message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;
using alnevan.galnelio.message;
using alnevan.galnelio.session;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.diagnostics;

namespace alnevan.galnelio.hub.service
{
    public class HubServiceRequest<T> : ServiceBase where T : HubEvent
    {
        private ControllerState _controllerState;
        private SessionInstance _session;
        private ServerDiagnosticsOptions _diagnosticsOptions; 
        private string _serviceUrl;

        /// <summary>
        /// Chooses the endpoint once. If a domain share id is set, its first '|'-separated part is
        /// resolved to a hosted domain service URI; for example, "a|b" resolves with "a". If that
        /// yields nothing, the session's current service URI is used. A session without a domain
        /// throws before any of this.
        /// </summary>
        public HubServiceRequest(ControllerState controllerState, ServiceSettings serviceSettings, ServerDiagnosticsOptions diagnosticsOptions = null) : base(serviceSettings)
        {
            _controllerState = controllerState;
            _session = serviceSettings.Session;
            _diagnosticsOptions = diagnosticsOptions;
            if (_session.Domain == null)
            {
                throw new HubServiceException("Domain required for hub servicing");
            }
            if (!string.IsNullOrEmpty(_session.DomainShareId))
            {
                _serviceUrl = _session.Session.GetHostedDomainEndpointUri(_session.DomainShareId.Split('|').FirstOrDefault(), "Service");
            }
            if (string.IsNullOrEmpty(_serviceUrl))
            {
                _serviceUrl = _session.CurrentServiceUri;
            }
        }

        /// <summary>
        /// Returns before the request finishes, and the handler is called later from a task
        /// continuation. Execution time covers only the post, in milliseconds.
        /// </summary>
        public void Submit(T hubEvent, EntityData[] entityDatas, DataResultHandler<ServiceCall<T>> resultHandler)
        {
            HubServicePackWriterEventSink packWriterEventSink = new HubServicePackWriterEventSink();

            var packedServiceCall = new PackedServiceCall<T>(entityDatas, hubEvent, packWriterEventSink);

            var serviceRequest = getServiceRequest(hubEvent);

            // The declared upload length is the packed entity byte count, or null when no entities
            // were packed.
            serviceRequest.Data(packedServiceCall, packedServiceCall.Data?.Length).ContinueWith(task =>
            {
                var start = DateTime.UtcNow;
                PlatformService.onBeginPlatformServiceRequest(serviceRequest);
                serviceRequest.Post<PackedServiceCall<T>>().ContinueWith(t =>
                {
                    ServiceCall<T> serviceCall;
                    var executionTime = (long)DateTime.UtcNow.Subtract(start).TotalMilliseconds;
                    if (t.Status == TaskStatus.RanToCompletion)
                    {
                        // The reader sink gets this call's own writer map, so only entities packed
                        // here can be restored.
                        HubServicePackReaderEventSink packReaderEventSink = new HubServicePackReaderEventSink(packWriterEventSink.GetEntityMap());
                        serviceCall = new ServiceCall<T>(t.Result, packReaderEventSink);
                    }
                    else
                    {
                        // A cancelled task has no exception, so a TaskCanceledException supplies
                        // the message; otherwise the first inner exception is used when present.
                        var ex = t.Exception == null ? new TaskCanceledException(t) : t.Exception.InnerException ?? t.Exception;
                        serviceCall = new ServiceCall<T>();
                        serviceCall.AddError(new ErrorMessage(ex.Message));
                    }
                    serviceCall.ControllerState = _controllerState;

                    // The handler runs only if processHubServiceResult invokes this callback.
                    processHubServiceResult(serviceRequest, serviceCall, executionTime, serviceRequest.ContentLength(), s =>
                    {
                        var result = new DataResult<ServiceCall<T>>(serviceCall);
                        result.Result = serviceCall;
                        result.ControllerState = _controllerState;
                        resultHandler(result);
                    });
                });
            });
        }

        /// <summary>
        /// Task-based form of Submit with the same steps. Failures from the post are caught here,
        /// and ConfigureAwait(false) means the continuations do not resume on the caller's
        /// synchronization context.
        /// </summary>
        public async Task<DataResult<ServiceCall<T>>> SubmitAsync(T hubEvent, EntityData[] entityDatas)
        {
            ServiceCall<T> serviceCall;
            HubServicePackWriterEventSink packWriterEventSink = new HubServicePackWriterEventSink();

            var packedServiceCall = new PackedServiceCall<T>(entityDatas, hubEvent, packWriterEventSink);

            var serviceRequest = getServiceRequest(hubEvent);

            await serviceRequest.Data(packedServiceCall, packedServiceCall.Data?.Length).ConfigureAwait(false);

            var start = DateTime.UtcNow;
            PlatformService.onBeginPlatformServiceRequest(serviceRequest);
            long executionTime;
            try
            {
                var response = await serviceRequest.Post<PackedServiceCall<T>>().ConfigureAwait(false);
                executionTime = (long)DateTime.UtcNow.Subtract(start).TotalMilliseconds;

                HubServicePackReaderEventSink packReaderEventSink = new HubServicePackReaderEventSink(packWriterEventSink.GetEntityMap());
                serviceCall = new ServiceCall<T>(response, packReaderEventSink);
            }
            catch (Exception ex)
            {
                // Timing is recorded on failure too, so the result still reports how long the post
                // took.
                executionTime = (long)DateTime.UtcNow.Subtract(start).TotalMilliseconds;
                var exInner = ex.InnerException ?? ex;
                serviceCall = new ServiceCall<T>();
                serviceCall.AddError(new ErrorMessage(exInner.Message));
            }

            serviceCall.ControllerState = _controllerState;

            // dataResult is assigned only inside the callback, so it stays null unless
            // processHubServiceResultNoHandler calls it.
            DataResult<ServiceCall<T>> dataResult = null;
            processHubServiceResultNoHandler(serviceRequest, serviceCall, executionTime, serviceRequest.ContentLength(), s =>
            {
                dataResult = new DataResult<ServiceCall<T>>(serviceCall);
                dataResult.Result = serviceCall;
                dataResult.ControllerState = _controllerState;
            });

            return dataResult;
        }

        public static class QueryParameterNames
        {
            public const string DomainKey = "domainKey";
            public const string Cluster = "cluster";
            public const string DomainProfileKey = "DomainProfileKey";
            public const string DomainShareId = "DomainShareId";
        }

        private AsyncServiceCall getServiceRequest(T hubEvent)
        {
            var url = (string.IsNullOrEmpty(HubController.RewriteUrl) ? _serviceUrl : string.Format("http://{0}:2821", HubController.RewriteUrl)) + "/hub";

            // An event with no priority uses the type's default value.
            var priority = hubEvent.ServiceCallPriority().GetValueOrDefault();

            var serviceRequest = new AsyncServiceCall(url, hubEvent.EventName, _session.CurrentSessionToken, priority);

            if (_session.Domain != null)
            {
                serviceRequest.Query(QueryParameterNames.DomainKey, _session.Domain.Key);
                serviceRequest.Query(QueryParameterNames.Cluster, _session.Domain.Cluster);
                // A missing profile key or share id is sent as an empty string rather than left
                // out.
                serviceRequest.Query(QueryParameterNames.DomainProfileKey, _session.DomainProfile?.Key?.ToString() ?? string.Empty);
                serviceRequest.Query(QueryParameterNames.DomainShareId, _session.DomainShareId ?? string.Empty);
            }

            _diagnosticsOptions?.SetParameters(serviceRequest);

            return serviceRequest;
        }
    }
}
