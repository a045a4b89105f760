/*
 * Describes one admin member of a group: group id, member type, label, member key and an optional
 * member partition id. Its copy constructor copies all five values, and Group's copy constructor
 * uses it for each admin member.
 */
using alnevan.galnelio.loader;

namespace alnevan.galnelio.group
{
    [Loader(typeof(loader.GroupAdminMemberLoader))]
    public class GroupAdminMember
    {
        public GroupAdminMember() { }

        public GroupAdminMember(GroupAdminMember groupAdminMember)
        {
            GroupId = groupAdminMember.GroupId;
            Type = groupAdminMember.Type;
            Label = groupAdminMember.Label;
            MemberKey = groupAdminMember.MemberKey;
            MemberPartitionId = groupAdminMember.MemberPartitionId;
        }

        public long GroupId {get;set;}
        public GroupAdminMemberType Type {get;set;}
        public string Label {get;set;}
        public string MemberKey {get;set;}
        public long? MemberPartitionId {get;set;}
    }
}
