/*
 * Registers an entity id and path as a fill inclusion on the current thread's HubInstance for the
 * life of a using block. Dispose throws, without removing the inclusion, if the thread's current
 * HubInstance is no longer the one captured at construction.
 */
using alnevan.galnelio.threading;
using System;

namespace alnevan.galnelio.hub
{
    public class FillInclusion : IDisposable
    {
        private HubInstance _hubInstance;

        public long EntityId { get; protected set; }
        public string Path { get; protected set; }

        public FillInclusion(long entityId, string path)
        {
            EntityId = entityId;
            Path = path;

            // Captured so Dispose removes the inclusion from the same instance it was added to.
            _hubInstance = ThreadContext<HubInstance>.Current;
            _hubInstance.AddFillInclusion(this);
        }

        public void Dispose()
        {
            if (_hubInstance != ThreadContext<HubInstance>.Current)
            {
                throw new PlatformException("HubInstance Leak Detected");
            }

            _hubInstance.RemoveFillInclusion(this);
        }
    }
}
