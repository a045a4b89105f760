/*
 * Unpacked form of a hub service call, holding entity data, the event, and its binding sources
 * rebuilt from a PackedServiceCall. Payload serializes the event to JSON, and Id is the event id
 * as text. Both are empty strings when the event or id is missing, and Id ignores assignments.
 */
using Newtonsoft.Json;
using System.Linq;
using alnevan.galnelio.service;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entity.pack;

namespace alnevan.galnelio.hub.service
{
    public class ServiceCall<T> : HubServiceResult where T : HubEvent
    {
        public EntityData[] EntityDatas { get; set; }
        public T Event { get; set; }

        public override string Payload { get => Event != null ? JsonConvert.SerializeObject(Event) : ""; }

        public override string Id { 
            get => (((HubEvent)Event)?.EventId())?.ToString() ?? "";
            set { }
        }

        public ServiceCall() {}

        public ServiceCall(PackedServiceCall<T> packed, IPackReaderEventSink packReaderEventSink = null) : base(packed)
        {
            if (packed.Data != null)
            {
                // When a reader sink is given, it sees each entity as it is unpacked and can
                // restore cleared ones.
                var entityDatas = packed.Data.Unpack(packed.Strings, packReaderEventSink);
                EntityDatas = entityDatas;
            }
            Event = packed.Event;
            ExecutionTime = packed.ExecutionTime;

            // Binding sources are rebuilt by pairing the i-th stored name with the i-th unpacked
            // entity, using the count written at the start of Names. An empty list leaves
            // Event.BindingSources unchanged.
            if(packed.BindingSourcePackage != null)
            {
                EntityData[] entityDatas = packed.BindingSourcePackage.Data.Unpack(packed.BindingSourcePackage.Strings, packReaderEventSink);
                var list = new System.Collections.Generic.List<bindingSource.BindingSource>();

                using (var ms = new System.IO.MemoryStream(packed.BindingSourcePackage.Names))
                {
                    int count = ms.ReadInt();
                    for (int i = 0; i < count; i++)
                    {
                        string name = ms.ReadString();
                        list.Add(new bindingSource.BindingSource(name, entityDatas[i]));
                    }
                }
                if (list.Any())
                {
                    Event.BindingSources = list.ToArray();
                }
            }
        }
    }
}
