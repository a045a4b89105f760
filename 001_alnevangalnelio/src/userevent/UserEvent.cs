/*
 * Represents a user event as a property-backed object with fluent accessors. Each pair of methods
 * reads or writes one named entry (PartitionId, Type or Detail) in the underlying Properties
 * collection. The setters return the same instance, so calls chain, for example new
 * UserEvent().Type(t).Detail(d). Create wraps an existing property collection so the method can
 * serve as the factory for UserEvents.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.userevent
{
    public class UserEvent : Propertied
    {
        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId");
        }

        public UserEvent PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public string Type()
        {
            return Properties.String("Type");
        }

        public UserEvent Type(string type)
        {
            Properties.String("Type", type);
            return this;
        }

        public string Detail()
        {
            return Properties.String("Detail");
        }

        public UserEvent Detail(string detail)
        {
            Properties.String("Detail", detail);
            return this;
        }

        public UserEvent()
            : base("UserEvent")
        {

        }

        public UserEvent(PropertyCollection properties)
            : base(properties)
        {

        }

        public static UserEvent Create(PropertyCollection properties)
        {
            return new UserEvent(properties);
        }
    }
}
