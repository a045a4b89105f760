/*
 * Holds the settings of one transport partition mapping as a bindable, fluent wrapper over a
 * property collection. It is created either empty under the name PartitionMapping or around
 * existing properties. Two actor names, three event names and a required flag are each stored
 * under their own key. Getters read the key, and setters write it and return the same instance for
 * chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.transport {
    [Bindable(true)]
    public class TransportPartitionMapping : Propertied
    {
        /// <summary>
        /// The parameterless form names its collection PartitionMapping, the value of
        /// Names.TransportPartitionMapping, not the class name.
        /// </summary>
        public TransportPartitionMapping() : base(Names.TransportPartitionMapping) { }

        public TransportPartitionMapping(PropertyCollection properties) : base(properties) { }

        [Bindable(true), ActorEditor]
        public string TaskActor() {
            return Properties.String(Names.TaskActor);
        }

        public TransportPartitionMapping TaskActor(string taskActor) {
            Properties.String(Names.TaskActor, taskActor);
            return this;
        }


        [Bindable(true), ActorEditor]
        public string TaskFromActor() {
            return Properties.String(Names.TaskFromActor);
        }

        public TransportPartitionMapping TaskFromActor(string taskFromActor) {
            Properties.String(Names.TaskFromActor, taskFromActor);
            return this;
        }

        [Bindable(true)]
        public bool IsRequired() {
            // A missing IsRequired entry reads as false, so a mapping counts as not required
            // unless IsRequired(true) was set.
            return Properties.BoolOrDefault(Names.IsRequired, false).Value;
        }

        public TransportPartitionMapping IsRequired(bool isRequired) {
            Properties.Bool(Names.IsRequired, isRequired);

            return this;
        }

        /// <summary>
        /// The three event names are stored as free strings; nothing here checks them against each
        /// other or requires any of them to be set.
        /// </summary>
        [Bindable(true)]
        public string DeclineEvent() {
            return Properties.String(Names.DeclineEvent);
        }

        public TransportPartitionMapping DeclineEvent(string declineEvent) {
            Properties.String(Names.DeclineEvent, declineEvent);

            return this;
        }

        [Bindable(true)]
        public string PendingEvent() {
            return Properties.String(Names.PendingEvent);
        }

        public TransportPartitionMapping PendingEvent(string pendingEvent) {
            Properties.String(Names.PendingEvent, pendingEvent);

            return this;
        }

        [Bindable(true)]
        public string CompleteEvent() {
            return Properties.String(Names.CompleteEvent);
        }

        public TransportPartitionMapping CompleteEvent(string completeEvent) {
            Properties.String(Names.CompleteEvent, completeEvent);

            return this;
        }

        private static class Names {
            public const string TaskActor = "TaskActor";
            public const string TaskFromActor = "TaskFromActor";
            public const string IsRequired = "IsRequired";
            public const string DeclineEvent = "DeclineEvent";
            public const string PendingEvent = "PendingEvent";
            public const string CompleteEvent = "CompleteEvent";
            public const string TransportPartitionMapping = "PartitionMapping";

        }

    }
}
