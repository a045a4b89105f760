/*
 * Wire form of a hub call, with the entity data packed into the Data and Strings byte arrays
 * alongside the event. One constructor packs a raw entity and event. Another packs from a
 * LegacyServiceCall and passes that call to the base. The parameterless one leaves every property
 * null.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader.pack;
using alnevan.galnelio.hub.legacy;
using alnevan.galnelio.service;

namespace alnevan.galnelio.hub.service.legacy
{
    public class LegacyPackedServiceCall<T>:HubServiceResult where T:LegacyHubEvent
    {
        public LegacyPackedServiceCall()
        {
            
        }
        public byte[] Data { get; set; }
        public byte[] Strings { get; set; }
        public T Event { get; set; }

        public LegacyPackedServiceCall(Entity entityData, T @event)
        {
            this.packEntityData(entityData, @event);
        }

        public LegacyPackedServiceCall(LegacyServiceCall<T> serviceCall) : base(serviceCall)
        {
            this.packEntityData(serviceCall.EntityData, serviceCall.Event);
        }

        /// <summary>
        /// Wraps the single entity in an EntitySet before packing. Null entity data leaves Data and
        /// Strings unset, but the event is still stored.
        /// </summary>
        private void packEntityData(Entity entityData, T @event)
        {
            if (entityData != null)
            {
                var entitySet = new EntitySet();
                entitySet.Entities.Add(entityData);
                byte[] data; byte[] strings;
                EntityPacker.Pack(entitySet, out data, out strings);
                this.Data = data;
                this.Strings = strings;
            }
            this.Event = @event;
        }
    }
}
