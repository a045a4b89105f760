/*
 * Task close directive entry identifying a participant task by entity id, data entity id, domain
 * key and a Guid shadow key. The long ids read as 0, and the shadow key as null, when not stored.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class TaskCloseEntry : EntryOf<TaskCloseEntry>
    {
        private static class Names
        {
            public const string TaskClose = "TaskClose";
            /// <summary>
            /// The stored key text differs from the constant names: the domain key lives under
            /// "ParticipantDomainKey" and the shadow key under "ParticipantShadowKey".
            /// </summary>
            public const string ParticipantTaskDomainKey = "ParticipantDomainKey";
            public const string ParticipantTaskEntityId = "ParticipantTaskEntityId";
            public const string ParticipantTaskDataEntityId = "ParticipantTaskDataEntityId";
            public const string ParticipantTaskShadowKey = "ParticipantShadowKey";
        }

        public long ParticipantTaskEntityId() => Properties.LongOrDefault(Names.ParticipantTaskEntityId) ?? 0;
        public TaskCloseEntry ParticipantTaskEntityId(long participantTaskEntityId)
        {
            Properties.Long(Names.ParticipantTaskEntityId, participantTaskEntityId);
            return this;
        }

        public long ParticipantTaskDataEntityId() => Properties.LongOrDefault(Names.ParticipantTaskDataEntityId) ?? 0;
        public TaskCloseEntry ParticipantTaskDataEntityId(long participantTaskDataEntityId)
        {
            Properties.Long(Names.ParticipantTaskDataEntityId, participantTaskDataEntityId);
            return this;
        }

        public string ParticipantTaskDomainKey() => Properties.String(Names.ParticipantTaskDomainKey);
        public TaskCloseEntry ParticipantTaskDomainKey(string participantTaskDomainKey)
        {
            Properties.String(Names.ParticipantTaskDomainKey, participantTaskDomainKey);
            return this;
        }

        /// <summary>
        /// The setter takes a non-nullable Guid, so it can replace a stored shadow key but cannot
        /// clear it.
        /// </summary>
        public Nullable<Guid> ParticipantTaskShadowKey() => Properties.GuidOrDefault(Names.ParticipantTaskShadowKey);
        public TaskCloseEntry ParticipantTaskShadowKey(Guid participantTaskShadowKey)
        {
            Properties.Guid(Names.ParticipantTaskShadowKey, participantTaskShadowKey);
            return this;
        }

        public TaskCloseEntry() : base("TaskClose") { }
        public TaskCloseEntry(PropertyCollection properties) : base(properties) { }
    }
}
