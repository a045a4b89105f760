/*
 * Converts a single group member to and from XML. The member is built from its type and id, and
 * its GroupKey is read and written as a child element through EntityKeyLoader.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.session;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.company.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.company;

namespace alnevan.galnelio.group.loader
{
    public class GroupMemberLoader
    {
        public GroupMember CreateFromXml(XElement groupMemberXml)
        {
            // GroupMemberType.Unknown is passed as the fallback for a missing or unrecognised
            // Type.
            var type = EnumHelper<GroupMemberType>.Parse(groupMemberXml.GetString("Type"), GroupMemberType.Unknown);
            var id = groupMemberXml.GetLong("Id");
            var groupMember = new GroupMember(type, id);
            XElement groupKeyXml = groupMemberXml.Element("GroupKey");
            if(groupKeyXml != null){
               groupMember.GroupKey =  new EntityKeyLoader().CreateFromXml(groupKeyXml); 
            }
            return groupMember;
        }

        public XElement CreateXml(GroupMember groupMember)
        {
            var groupMemberXml = new XElement("GroupMember");
            // Id and Type are set as attributes, while the key is added as a child element.
            // GroupKey is passed on without a null check, and reading leaves it at the
            // constructor's value when the child is absent.
            groupMemberXml.Add(new EntityKeyLoader().CreateXml(groupMember.GroupKey));
            groupMemberXml.SetAttributeValue("Id", groupMember.Id);
            groupMemberXml.SetAttributeValue("Type", groupMember.Type);
            return groupMemberXml;
        }
    }
}
