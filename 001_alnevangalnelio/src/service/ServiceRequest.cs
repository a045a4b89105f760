/*
 * Base for service requests, each getting a process-wide numeric Id at construction plus an
 * ActivityId set later by PlatformService.
 */
using System.Threading;
using System;

namespace alnevan.galnelio.service
{
    public abstract class ServiceRequest
    {
        private static long _nextId;
        public long Id { get; protected set; }
        public Guid ActivityId { get; set; }
        /// <summary>
        /// Payload is GetPayload with packing and compression allowed.
        /// </summary>
        public string Payload { get { return GetPayload(true); } }

        public ServiceSettings Settings { get; protected set; }

        public abstract String Label { get; }

        public abstract String GetPayload(bool allowPackingAndCompressing );

        public ServiceRequest()
        {
            // Ids start at 1; once the counter reaches long.MaxValue it is set back to 0, so the
            // next id is 1 again.
            Id = Interlocked.Increment(ref _nextId);
            if (_nextId == long.MaxValue)
            {
                Interlocked.Exchange(ref _nextId, 0);
            }
        }

        public ServiceRequest(ServiceSettings settings) : this()
        {
            Settings = settings;
        }
    }
}
