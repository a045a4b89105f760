/*
 * Sends a hub event, with optional entity data, to a service endpoint and passes the outcome to a
 * callback. The constructor requires a session domain and chooses the endpoint URL. Submit packs
 * the event and entity, attaches the packed body, posts it, and turns the reply or the failure
 * into a LegacyServiceCall. processHubServiceResult then receives the call, the elapsed time and
 * the content length before the result handler runs. The controller state captured at construction
 * is stamped on both the call and the result.
 */
using System;
using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader.pack;
using alnevan.galnelio.hub.legacy;
using alnevan.galnelio.message;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using Newtonsoft.Json;

namespace alnevan.galnelio.hub.service.legacy
{
    public class LegacyHubServiceRequest<T> : ServiceBase where T: LegacyHubEvent
    {

        private ControllerState _controllerState;
        private SessionInstance _session;
        private string _serviceUrl;

        public LegacyHubServiceRequest(ControllerState controllerState, ServiceSettings serviceSettings) : base(serviceSettings)
        {
            _controllerState = controllerState;
            _session = serviceSettings.Session;

            // With no domain on the session, construction fails here, before any URL is chosen.
            if (_session.Domain == null)
            {
                throw new HubServiceException("Domain required for hub servicing");
            }

            // A share id may hold several parts separated by '|', and only the first part is used
            // to look up the hosted endpoint.
            if (!string.IsNullOrEmpty(_session.DomainShareId))
            {
                _serviceUrl = _session.Session.GetHostedDomainEndpointUri(_session.DomainShareId.Split('|').FirstOrDefault(), "Service");
            }
            // Falls back to the session's current service URI when there is no share id or when
            // the lookup returned null or empty.
            if (string.IsNullOrEmpty(_serviceUrl))
            {
                _serviceUrl = _session.CurrentServiceUri;
            }
            

        }

        public void Submit(T hubEvent, Entity entityData, DataResultHandler<LegacyServiceCall<T>> resultHandler)
        {
            LegacyPackedServiceCall<T> p = new LegacyPackedServiceCall<T>(entityData, hubEvent);
            var serviceRequest = getServiceRequest(hubEvent);
            // Posting starts inside this continuation, so it waits until the packed data has been
            // attached.
            serviceRequest.Data(p).ContinueWith(new System.Action<System.Threading.Tasks.Task<AsyncServiceCall>>((System.Threading.Tasks.Task<AsyncServiceCall> a) =>
            {
                // Timing starts just before the post, so diffMs measures the post and not the
                // attaching of the data.
                var start = DateTime.Now;

                PlatformService.onBeginPlatformServiceRequest(serviceRequest);
                
                serviceRequest.Post<LegacyPackedServiceCall<T>>().ContinueWith(new System.Action<System.Threading.Tasks.Task<LegacyPackedServiceCall<T>>>((System.Threading.Tasks.Task < LegacyPackedServiceCall<T>> t) =>
                {
                    LegacyServiceCall<T> serviceCall;

                    long diffMs = (long)DateTime.Now.Subtract(start).TotalMilliseconds;

                    // A faulted or cancelled post produces an empty call carrying one error. When
                    // there is no exception, the message says the request was cancelled.
                    if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                    {
                        serviceCall = new LegacyServiceCall<T>(t.Result);
                    }
                    else
                    {
                        serviceCall = new LegacyServiceCall<T>();
                        serviceCall.AddError(new ErrorMessage(t.Exception != null ? t.Exception.Message : "Request was cancelled"));
                    }
                    serviceCall.ControllerState = _controllerState;

                    processHubServiceResult(serviceRequest, serviceCall, diffMs, serviceRequest.ContentLength(),
                        delegate (HubServiceResult s)
                        {
                            // The callback's argument s is not read, and the handler receives the
                            // serviceCall built above wrapped in a DataResult.
                            var r = new DataResult<LegacyServiceCall<T>>(serviceCall);
                            r.ControllerState = _controllerState;
                            resultHandler(r);
                        });
                }));
            }));
        }

        /// <summary>
        /// Builds the request at the service URL plus "/legacyhub", named after the event, with the
        /// session token and domain details as query parameters.
        /// </summary>
        private alnevan.galnelio.service.AsyncServiceCall getServiceRequest(T hubEvent)
        {
            AsyncServiceCall serviceRequest = new AsyncServiceCall(_serviceUrl + "/legacyhub", hubEvent.EventName);
            serviceRequest.Query("sessionToken", _session.CurrentSessionToken);

            if (_session.Domain != null)
            {
                serviceRequest.Query("domainKey", _session.Domain.Key);
                serviceRequest.Query("cluster", _session.Domain.Cluster);
                if (_session.DomainProfile != null)
                {
                    serviceRequest.Query("DomainProfileKey", _session.DomainProfile.Key.ToString());
                }
                // A null share id is sent as an empty string.
                serviceRequest.Query("DomainShareId", _session.DomainShareId ?? "");
            }

            return serviceRequest;
        }
    }
}
