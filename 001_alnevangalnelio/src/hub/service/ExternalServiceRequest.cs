/*
 * Wraps a property collection to describe an external service request, exposing its start time,
 * event id and service label as getter and setter pairs over named properties. Setters return the
 * same instance so calls can be chained. The collection class builds each item through the static
 * Create factory, which wraps the given property collection in a new request.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.service
{
    public class ExternalServiceRequest : Propertied
    {
        public ExternalServiceRequest() : base(Names.ExternalServiceRequest) { }

        public ExternalServiceRequest(PropertyCollection properties) : base(properties) { }

        public DateTime? RequestStart() => Properties.DateTimeOrDefault(Names.RequestStart);
        public ExternalServiceRequest RequestStart(DateTime? requestStart) { Properties.DateTime(Names.RequestStart, requestStart); return this; }

        public Guid? EventId() => Properties.GuidOrDefault(Names.EventId);
        public ExternalServiceRequest EventId(Guid? eventId) { Properties.Guid(Names.EventId, eventId); return this; }

        public string ServiceLabel() => Properties.String(Names.ServiceLabel);
        public ExternalServiceRequest ServiceLabel(string serviceLabel) { Properties.String(Names.ServiceLabel, serviceLabel); return this; }

        public static ExternalServiceRequest Create(PropertyCollection properties)
        { 
            return new ExternalServiceRequest(properties); 
        }

        private static class Names
        {
            /// <summary>
            /// These strings are the property keys, so changing one makes the accessors read and
            /// write a different stored entry.
            /// </summary>
            public const string ExternalServiceRequest = "ExternalServiceRequest";
            public const string RequestStart = "RequestStart";
            public const string EventId = "EventId";
            public const string ServiceLabel = "ServiceLabel";
        }
    }

    public class ExternalServiceRequestCollection : PropertiedCollection<ExternalServiceRequest>
    {
        public ExternalServiceRequestCollection(string name) : base(name, ExternalServiceRequest.Create) { }
        public ExternalServiceRequestCollection(PropertyCollection properties) : base(properties, ExternalServiceRequest.Create) { }
    }
}
