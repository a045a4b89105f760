/*
 * Hub event named "Delete" that carries three delete settings in its property collection: whether
 * any entities were not deleted, a linked-entities string, and whether the delete is required. Its
 * setters return the event for chaining, and its label comes from the hub path.
 */
namespace alnevan.galnelio.hub.delete;

using alnevan.galnelio.hub;
using alnevan.galnelio.property;
using System;

    public class DeleteEvent : HubEvent<DeleteEvent>
    {
        public override String EventName
        {
            get { return "Delete"; }
        }
        
        public Boolean AnyEntitiesNotDeleted()
        {
            // This flag reads as false when nothing is stored.
            return Properties.BoolOrDefault(Names.AnyEntitiesNotDeleted, false) ?? false;
        }

        public DeleteEvent AnyEntitiesNotDeleted(Boolean anyEntitiesNotDeleted)
        {
            Properties.Bool(Names.AnyEntitiesNotDeleted, anyEntitiesNotDeleted);
            return this;
        }

        public String DeleteLinkedEntities()
        {
            return Properties.String(Names.DeleteLinkedEntities);
        }

        public DeleteEvent DeleteLinkedEntities(String linkedEntities)
        {
            Properties.String(Names.DeleteLinkedEntities, linkedEntities);
            return this;
        }

        public Boolean? DeleteRequired()
        {
            // Unlike the other flag, this one stays nullable, so callers can tell an unset value
            // (null) from an explicit false.
            return Properties.BoolOrDefault(Names.DeleteRequired);
        }

        public DeleteEvent DeleteRequired(Boolean required)
        {
            Properties.Bool(Names.DeleteRequired, required);
            return this;
        }

        public DeleteEvent()
            : base(Names.DeleteEvent)
        {}

        public DeleteEvent(HubPath hubPath)
            : base(Names.DeleteEvent, hubPath)
        {}

        public DeleteEvent(PropertyCollection properties)
            : base(properties)
        {}
        
        public override String GetEventLabel()
        {
            // The label is the hub path text, or an empty string when the event has no path.
            return HubPath()?.ToString() ?? "";
        }
        
        private static class Names
        {
            public const string DeleteEvent = "DeleteEvent";
            public const string DeleteLinkedEntities = "DeleteLinkedEntities";
            public const string DeleteRequired = "DeleteRequired";
            public const string AnyEntitiesNotDeleted = "AnyEntitiesNotDeleted";
        }
    }
