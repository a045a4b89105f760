/*
 * Converts a group's member set to and from a GroupMembers element. The element holds the group's
 * Id and PartitionId, plus one Contact element per contact and one Company element per company.
 * The header loaders handle contacts and companies, and the constructor's optional session reaches
 * only the contact loader, and only when reading.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.session;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.company.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.contact;
using alnevan.galnelio.company;

namespace alnevan.galnelio.group.loader
{
    public class GroupMemberSetLoader
    {
        /// <summary>
        /// Null when the parameterless constructor is used, and then handed to ContactHeaderLoader
        /// as null.
        /// </summary>
        protected SessionInstance _session;
        public GroupMemberSetLoader() { }
        public GroupMemberSetLoader(SessionInstance session)
        {
            _session = session;
        }

        public GroupMemberSet CreateFromXml(XElement groupMembersXml)
        {
            var groupMemberSet = new GroupMemberSet
            {
                GroupKey = new EntityKey
                {
                    Id = groupMembersXml.GetLong("Id"),
                    PartitionId = groupMembersXml.GetLong("PartitionId")
                }
            };

            // Elements collects only direct children with the exact name, so contacts and
            // companies are separated by tag even when they are interleaved.
            var contactMembers = groupMembersXml.Elements("Contact");
            var contactLoader = new ContactHeaderLoader(_session);
            foreach (var contactXml in contactMembers)
            {
                var contact = contactLoader.CreateFromXml(contactXml);
                groupMemberSet.GroupMembers.Add(contact);
            }

            var companyMembers = groupMembersXml.Elements("Company");
            var companyLoader = new CompanyHeaderLoader();
            foreach (var companyXml in companyMembers)
            {
                var company = companyLoader.CreateFromXml(companyXml);
                groupMemberSet.Companies.Add(company);
            }

            return groupMemberSet;
        }

        public XElement CreateXml(GroupMemberSet groupMemberSet)
        {
            var groupMembersXml = new XElement("GroupMembers");
            groupMembersXml.SetValue("Id", groupMemberSet.GroupKey.Id, 0L);
            groupMembersXml.SetValue("PartitionId", groupMemberSet.GroupKey.PartitionId, 0L);

            // Writing always uses a contact loader with no session, whatever session this instance
            // holds.
            var contactLoader = new ContactHeaderLoader(null);
            foreach (var member in groupMemberSet.GroupMembers)
            {
                groupMembersXml.Add(contactLoader.CreateXml(member));
            }

            var companyLoader = new CompanyHeaderLoader();
            // All contacts are written before any company, so each kind is grouped together in the
            // output.
            foreach (var company in groupMemberSet.Companies)
            {
                groupMembersXml.Add(companyLoader.CreateXml(company));
            }

            return groupMembersXml;
        }
    }
}
