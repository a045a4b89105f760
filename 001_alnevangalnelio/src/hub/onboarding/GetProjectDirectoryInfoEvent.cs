/*
 * Hub event that pairs a contact id and a partition id with an Exists flag. All three are stored
 * as values in the event's property collection; the chaining setters write them and the getters
 * read them back.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.onboarding
{
    public class GetProjectDirectoryInfoEvent : HubEvent<GetProjectDirectoryInfoEvent>
    {
        private static class Names
        {
            public const string GetProjectDirectoryInfoEvent = "GetProjectDirectoryInfoEvent";
            public const string CheckContactId = "CheckContactId";
            public const string Exists = "Exists";
            public const string CheckPartitionId = "CheckPartitionId";
        }

        public GetProjectDirectoryInfoEvent() : base(Names.GetProjectDirectoryInfoEvent) { }
        public GetProjectDirectoryInfoEvent(HubPath hubPath) : base(Names.GetProjectDirectoryInfoEvent, hubPath) { }
        public GetProjectDirectoryInfoEvent(PropertyCollection properties) : base(properties){}
        /// <summary>
        /// Removing "Event" from the stored name leaves "GetProjectDirectoryInfo" as the event
        /// name.
        /// </summary>
        public override string EventName => Names.GetProjectDirectoryInfoEvent.Replace("Event", String.Empty);
        public override string GetEventLabel()
        {
            return String.Empty;
        }

        /// <summary>
        /// Both id getters pass 0 as the fallback, so an id that was never written reads as 0.
        /// </summary>
        public long CheckContactId() => Properties.LongOrDefault(Names.CheckContactId, 0).GetValueOrDefault();
        public GetProjectDirectoryInfoEvent CheckContactId(long checkContactId)
        {
            Properties.Long(Names.CheckContactId, checkContactId);
            return this;
        }

        /// <summary>
        /// Passes false as the fallback, so Exists reads false until it is set.
        /// </summary>
        public bool Exists() => Properties.BoolOrDefault(Names.Exists, false).Value;
        public GetProjectDirectoryInfoEvent Exists(bool exists)
        {
            Properties.Bool(Names.Exists, exists);
            return this;
        }

        public long CheckPartitionId() => Properties.LongOrDefault(Names.CheckPartitionId, 0).GetValueOrDefault();
        public GetProjectDirectoryInfoEvent CheckPartitionId(long checkPartitionId)
        {
            Properties.Long(Names.CheckPartitionId, checkPartitionId);
            return this;
        }
    }
}
