/*
 * Unpacked form of a hub call holding one entity and the event. It is built from a
 * LegacyPackedServiceCall and reports the event as JSON through Payload.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader.pack;
using alnevan.galnelio.hub.legacy;
using alnevan.galnelio.message;
using alnevan.galnelio.service;
using Newtonsoft.Json;

namespace alnevan.galnelio.hub.service.legacy
{
    public class LegacyServiceCall<T>: HubServiceResult where T: LegacyHubEvent
    {
        public LegacyServiceCall()
        {
        }

        public Entity EntityData { get; set; }
        public T Event { get; set; }

        public LegacyServiceCall(LegacyPackedServiceCall<T> packed):base(packed)
        {
            // Only the first unpacked entity is kept, to match the single entity the packer wraps.
            // Without packed data, EntityData stays null.
            if (packed.Data != null)
            {
                var entitySet = EntityPacker.Unpack(packed.Data, packed.Strings);
                this.EntityData = entitySet.Entities[0];
            }
            this.Event = packed.Event;
        }

        public override string Payload
        {
            get
            {
                // With no event the payload is an empty string, not null.
                if (Event != null)
                {
                    return JsonConvert.SerializeObject(this.Event);
                }
                return "";
            }
        }
    }
}
