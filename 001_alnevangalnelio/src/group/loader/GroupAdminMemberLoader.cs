/*
 * Maps a group admin member to and from XML through the LoaderBase hooks, passing AdminMember and
 * AdminMembers as its names to the base loader. The read and write methods cover the same five
 * fields, so a member round-trips.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.group.loader
{
    public class GroupAdminMemberLoader : LoaderBase<GroupAdminMember>
    {
        public GroupAdminMemberLoader() : base("AdminMember", "AdminMembers") {}

        protected override void createFromXml(XElement groupAdminMemberXml, GroupAdminMember groupAdminMember)
        {
            groupAdminMember.GroupId = groupAdminMemberXml.GetLong("GroupId");
            groupAdminMember.Label = groupAdminMemberXml.GetString("Label");
            groupAdminMember.MemberKey = groupAdminMemberXml.GetString("MemberKey");
            groupAdminMember.MemberPartitionId = groupAdminMemberXml.GetLong("MemberPartitionId");
            // GroupAdminMemberType.Default is given as the fallback for a missing or unrecognised
            // Type.
            groupAdminMember.Type = groupAdminMemberXml.GetEnum("Type", GroupAdminMemberType.Default);
        }

        protected override void createXml(GroupAdminMember groupAdminMember, XElement groupAdminMemberXml)
        {
            // GroupId is written with 0L as its default. MemberPartitionId and Type are boxed to
            // object and use the overload that takes no default.
            groupAdminMemberXml.SetValue("GroupId", groupAdminMember.GroupId, 0L);
            groupAdminMemberXml.SetValue("Label", groupAdminMember.Label);
            groupAdminMemberXml.SetValue("MemberKey", groupAdminMember.MemberKey);
            groupAdminMemberXml.SetValue("MemberPartitionId", (object)groupAdminMember.MemberPartitionId);
            groupAdminMemberXml.SetValue("Type", (object)groupAdminMember.Type);
        }
    }
}
