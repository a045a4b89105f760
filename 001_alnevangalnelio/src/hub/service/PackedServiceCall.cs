/*
 * Wire form of a hub service call: entity data packed into a byte array and a string table, the
 * event itself, and its binding sources packed separately. It can be built from raw entities with
 * an optional writer sink, or from an unpacked ServiceCall; ServiceCall's own constructor does the
 * reverse.
 */
using alnevan.galnelio.service;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entity.pack;

namespace alnevan.galnelio.hub.service
{
    public class PackedServiceCall<T> : HubServiceResult where T : HubEvent
    {
        public byte[] Data { get; set; }
        public byte[] Strings { get; set; }
        public T Event { get; set; }
        public BindingSourcePackage BindingSourcePackage { get; set; }
        IPackWriterEventSink _packWriterEventSink;

        public PackedServiceCall() { }

        public PackedServiceCall(EntityData[] entityDatas, T @event, IPackWriterEventSink packWriterEventSink = null)
        {
            _packWriterEventSink = packWriterEventSink;
            packEntityData(entityDatas, @event);
        }

        /// <summary>
        /// This path stores no writer sink, so packing records no id map.
        /// </summary>
        public PackedServiceCall(ServiceCall<T> serviceCall) : base(serviceCall)
        {
            packEntityData(serviceCall.EntityDatas, serviceCall.Event);
            ExecutionTime = serviceCall.ExecutionTime;
        }

        void packEntityData(EntityData[] entityDatas, T @event)
        {
            // With null entities, Data and Strings stay null, and ServiceCall then leaves
            // EntityDatas unset.
            if (entityDatas != null)
            {
                byte[] data;
                byte[] strings;
                entityDatas.Pack(_packWriterEventSink, out data, out strings);
                Data = data;
                Strings = strings;
            }
            Event = @event;
            if (Event.BindingSources != null)
            {
                BindingSourcePackage = new BindingSourcePackage(Event.BindingSources);
            }
        }
    }
}
