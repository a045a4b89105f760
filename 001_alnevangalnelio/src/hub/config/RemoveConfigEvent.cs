/*
 * Hub event named "RemoveConfig" that carries an AppName and an optional PartitionId in
 * Properties. Its label is the AppName, or "" when none is set.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.config
{
    public class RemoveConfigEvent : HubEvent<RemoveConfigEvent>
    {
        private static class Names
        {
            public const string RemoveConfigEvent = "RemoveConfig";

            public const string AppName = "AppName";
            public const string PartitionId = "PartitionId";
        }

        public string AppName() => Properties.String(Names.AppName);
        public RemoveConfigEvent AppName(string appName) { Properties.String(Names.AppName, appName); return this; }
        /// <summary>
        /// Returns null when no partition id is stored, so callers can tell a missing id from 0.
        /// </summary>
        public long? PartitionId() => Properties.LongOrDefault(Names.PartitionId, default(long?));
        public RemoveConfigEvent PartitionId(long? partitionId) { Properties.Long(Names.PartitionId, partitionId); return this; }

        public RemoveConfigEvent() : base(Names.RemoveConfigEvent)
        {
        }
        public RemoveConfigEvent(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// The ?? "" means the label is never null, even without an AppName.
        /// </summary>
        public override string GetEventLabel()
        {
            return AppName() ?? "";
        }

        public override string EventName => Names.RemoveConfigEvent;
    }
}
