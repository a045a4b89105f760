/*
 * Identifies a group member by type and id, with an optional audit label and the key of its group.
 * GroupController serializes it through GroupMemberLoader for membership checks.
 */
using alnevan.galnelio.contact;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.group
{
    public class GroupMember
    {
        private EntityKey _groupKey;
        private long _id;
        private GroupMemberType _type;

        public EntityKey GroupKey
        {
            get { return _groupKey; }
            set { _groupKey = value; }
        }

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public GroupMemberType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string AuditLabel { get; set; }

        /// <summary>
        /// Without a group key, GroupKey gets a new empty EntityKey so it is not null. The
        /// three-argument form stores whatever key it is given, null included.
        /// </summary>
        public GroupMember(GroupMemberType type, long id)
        {
            GroupKey = new EntityKey();
            Id = id;
            Type = type;
        }

        public GroupMember(GroupMemberType type, long id, EntityKey groupKey)
        {
            GroupKey = groupKey;
            Id = id;
            Type = type;
        }
    }
}
