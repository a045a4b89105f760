/*
 * Wraps a property collection as a typed event descriptor. Each getter reads a named string or
 * long from the inherited Properties, and each setter writes that same key and returns this
 * instance, so calls can be chained. The parameterless constructor registers the type name
 * "EventExecutionInfo", and the other constructor adopts an existing collection as it is.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class MessageEventInfo : Propertied
    {

        public string EntityDef() { return this.Properties.String(Names.EntityDef); }
        public MessageEventInfo EntityDef(string entityDef) { Properties.String(Names.EntityDef, entityDef); return this; }

        public string EventName() { return this.Properties.String(Names.EventName); }
        public MessageEventInfo EventName(string eventName) { Properties.String(Names.EventName, eventName); return this; }

        public string DomainKey() { return this.Properties.String(Names.DomainKey); }
        public MessageEventInfo DomainKey(string domainKey) { Properties.String(Names.DomainKey, domainKey); return this; }

        public long EntityId() { return this.Properties.Long(Names.EntityId); }
        public MessageEventInfo EntityId(long entityId) { Properties.Long(Names.EntityId, entityId); return this; }


        /// <summary>
        /// Holds the property keys behind the accessors above, so each getter and its setter pair
        /// always address the same entry.
        /// </summary>
        private static class Names
        {
            public const string EntityDef = "EntityDef";
            public const string EntityId = "EntityId";
            public const string DomainKey = "DomainKey";
            public const string EventName = "EventName";
            public const string EventExecutionInfo = "EventExecutionInfo";
        }

        /// <summary>
        /// The type name is the same string as the EventExecutionInfo key, not the class name.
        /// </summary>
        public const string TypeName = "EventExecutionInfo";
        public MessageEventInfo() : base(TypeName) { }
        public MessageEventInfo(PropertyCollection properties) : base(properties) { }
    }
}
