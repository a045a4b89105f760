/*
 * Submits hub events to the hub service through a callback path and an async path. Both first
 * stamp the event: app name fallback, a fresh event id, entity ids, and any collected host-service
 * logs and user events. They then build a HubServiceRequest from the controller's state and
 * service settings, submit it, and pass the result to processDataResult. Instances come from the
 * static Create factory because the constructor is protected.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.controller;
using alnevan.galnelio.hostservicelog;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.service;
using alnevan.galnelio.userevent;
using alnevan.galnelio.common;
using alnevan.galnelio.diagnostics;

namespace alnevan.galnelio.hub
{
    public class HubController
        : ControllerBase,
          IHubController
    {
        public static string RewriteUrl;
        private string _appName;
        private ServerDiagnosticsOptions _diagnosticsOptions;
        /// <summary>
        /// appName is the fallback for events that have none; diagnosticsOptions is passed to each
        /// request.
        /// </summary>
        protected HubController(ControllerSettings settings, ControllerState state, string appName = null, ServerDiagnosticsOptions diagnosticsOptions = null)
            : base(settings, state)
        {
            _appName = appName;
            _diagnosticsOptions = diagnosticsOptions;
        }

        public static HubController Create(ControllerSettings settings, ControllerState state, string appName = null, ServerDiagnosticsOptions diagnosticsOptions = null)
        {
            return new HubController(settings, state, appName, diagnosticsOptions);
        }

        public void Submit<T>(T hubEvent, EntityData[] entityDatas, DataResultHandler<ServiceCall<T>> dataResultHandler) where T : HubEvent
        {
            var hubRequest = createHubServiceRequest(hubEvent, entityDatas);
            hubRequest.Submit(hubEvent, entityDatas, (dataResult) =>
            {
                processDataResult<ServiceCall<T>>(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Passes a null handler to processDataResult and returns the result to the caller instead.
        /// </summary>
        public async Task<DataResult<ServiceCall<T>>> SubmitAsync<T>(T hubEvent, EntityData[] entityDatas) where T : HubEvent
        {
            var hubRequest = createHubServiceRequest(hubEvent, entityDatas);
            var result = await hubRequest.SubmitAsync(hubEvent, entityDatas);
            processDataResult<ServiceCall<T>>(result, null);

            return result;
        }

        private HubServiceRequest<T> createHubServiceRequest<T>(T hubEvent, EntityData[] entityDatas) where T : HubEvent
        {
           
            // Fills AppName only when the event has none, so the event's own app name wins.
            if (string.IsNullOrEmpty(hubEvent.AppName()))
            {
                hubEvent.AppName(_appName);
            }

            // Each call assigns a new id, so resubmitting the same event object replaces its
            // earlier id.
            hubEvent.EventId(Guid.NewGuid());

            // Null entityDatas leaves any EntityIds already on the event unchanged.
            if(entityDatas != null)
                hubEvent.EntityIds(entityDatas.Select(o => o.Id()).ToArray());

            HostServiceLogs hostServiceLogs = null;

            // Logs and user events are attached only when Collect reports that something was
            // gathered.
            if (HostServiceLogs.Collect(out hostServiceLogs))
            {
                hubEvent.HostServiceLogs(hostServiceLogs);
            }

            UserEvents userEvents = null;

            if (UserEvents.Collect(out userEvents))
            {
                hubEvent.UserEvents(userEvents);
            }

            return new HubServiceRequest<T>(State, Settings.ServiceSettings, _diagnosticsOptions);
        }
    }
}
