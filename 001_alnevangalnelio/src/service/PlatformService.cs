/*
 * Static instrumentation hub for service requests: hosts subscribe to begin, end and completed
 * events, and ServiceBase raises them as a request runs. onBeginPlatformServiceRequest stamps the
 * request's ActivityId and records its start time under the request Id.
 * onEndPlatformServiceRequest fires once the result is built. onCompletePlatformServiceRequest
 * takes that start time back out and reports the total elapsed milliseconds. The start-time table
 * is shared by all threads and guarded by locking on it, and the total is only known when begin
 * has run before complete for the same Id.
 */
using alnevan.galnelio.threading;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
    public static class PlatformService
    {
        /// <summary>
        /// Supplies the activity id stamped on each request at begin; when unset, requests get
        /// Guid.Empty.
        /// </summary>
        private static Func<Guid> _getActivityId;
        private static event Action<ServiceRequest> _onBeginPlatformServiceRequest;
        private static event Action<ServiceRequest, ServiceResult, long, long> _onEndPlatformServiceRequest;
        private static event Action<ServiceRequest, ServiceResult, long, long?, long, long> _onCompletedPlatformServiceRequest;
        /// <summary>
        /// Begin ticks keyed by ServiceRequest.Id; an entry is taken out when the matching
        /// completion is reported.
        /// </summary>
        private static Dictionary<long, long> _requestStarts = new Dictionary<long, long>();

        public static void SetGetActivityId(Func<Guid> getActivityId)
        {
            _getActivityId = getActivityId;
        }

        public static void AddBeginPlatformServiceRequest(Action<ServiceRequest> onBeginPlatformServiceRequest)
        {
            _onBeginPlatformServiceRequest += onBeginPlatformServiceRequest;
        }

        public static void RemoveBeginPlatformServiceRequest(Action<ServiceRequest> onBeginPlatformServiceRequest)
        {
            _onBeginPlatformServiceRequest -= onBeginPlatformServiceRequest;
        }

        public static void AddEndPlatformServiceRequest(Action<ServiceRequest, ServiceResult, long, long> onEndPlatformServiceRequest)
        {
            _onEndPlatformServiceRequest += onEndPlatformServiceRequest;
        }

        public static void RemoveEndPlatformServiceRequest(Action<ServiceRequest, ServiceResult, long, long> onEndPlatformServiceRequest)
        {
            _onEndPlatformServiceRequest -= onEndPlatformServiceRequest;
        }

        public static void AddCompletedPlatformServiceRequest(Action<ServiceRequest, ServiceResult, long, long?, long, long> onCompletePlatformServiceRequest)
        {
            _onCompletedPlatformServiceRequest += onCompletePlatformServiceRequest;
        }

        public static void RemoveCompletedPlatformServiceRequest(Action<ServiceRequest, ServiceResult, long, long?, long, long> onCompletePlatformServiceRequest)
        {
            _onCompletedPlatformServiceRequest -= onCompletePlatformServiceRequest;
        }

        internal static void onBeginPlatformServiceRequest(ServiceRequest serviceRequest)
        {
            // With no begin subscribers nothing happens: no ActivityId is set and no start time is
            // stored, so a later completion reports a null total time.
            if (_onBeginPlatformServiceRequest != null)
            {
                serviceRequest.ActivityId = _getActivityId?.Invoke() ?? Guid.Empty;

                lock (_requestStarts) _requestStarts[serviceRequest.Id] = DateTime.Now.Ticks;

                _onBeginPlatformServiceRequest(serviceRequest);
            }
        }

        internal static void onEndPlatformServiceRequest(ServiceRequest serviceRequest, ServiceResult serviceResult, long networkTime, long responseSize)
        {
            _onEndPlatformServiceRequest?.Invoke(serviceRequest, serviceResult, networkTime, responseSize);
        }

        internal static void onCompletePlatformServiceRequest(ServiceRequest serviceRequest, ServiceResult serviceResult, long networkTime, long uiTime, long responseSize)
        {
            if (_onCompletedPlatformServiceRequest != null)
            {
                long tbTicks = 0;

                lock (_requestStarts)
                {
                    if (_requestStarts.ContainsKey(serviceRequest.Id))
                    {
                        tbTicks = _requestStarts[serviceRequest.Id];
                        _requestStarts.Remove(serviceRequest.Id);
                    }
                }

                long? timeInMs = null;

                // Zero means no start was recorded; otherwise, e.g., a start 1.5 seconds ago gives
                // timeInMs 1500.
                if (tbTicks > 0)
                {
                    var tbTime = new DateTime(tbTicks);
                    timeInMs = (int)DateTime.Now.Subtract(tbTime).TotalMilliseconds;
                }

                // Argument order: network time, total time (null when unknown), handler time,
                // response size.
                _onCompletedPlatformServiceRequest(serviceRequest, serviceResult, networkTime, timeInMs, uiTime, responseSize);
            }
        }
    }
}
