/*
 * Converts Company to and from XML and builds one from an Entity. The company key sits in a direct
 * Key child, and the community key sits in a Key nested inside a CommunityKey wrapper.
 * XElement.Element finds only direct children, so the nested Key never shadows the company key,
 * whatever order the elements come in.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.company.loader
{
    public class CompanyLoader
    {
        public Company CreateFromXml(XElement companyXml)
        {
            var company = new Company
            {
                Name = companyXml.GetString("Name")
            };
            var keyXml = companyXml.Element("Key");
            if (keyXml != null)
            {
                company.Key = (new EntityKeyLoader()).CreateFromXml(keyXml);
            }

            var communityKeyXml = companyXml.Element("CommunityKey");
            // Without the wrapper element, CommunityKey is left as the new Company set it.
            if (communityKeyXml != null)
            {
                var communityEntityKeyXml = communityKeyXml.Element("Key");
                company.CommunityKey = (new EntityKeyLoader()).CreateFromXml(communityEntityKeyXml);
            }

            company.IsInSyncWithCommunity = companyXml.GetBool("IsInSyncWithCommunity");
            company.IsPublished = companyXml.GetBool("IsPublished");
            return company;
        }

        public XElement CreateXml(Company company)
        {
            var companyXml = new XElement("Company");
            // The community key is written only for companies in a community, so other companies
            // read back without one.
            if (company.IsInCommunity)
            {
                var communityKeyXml = new XElement("CommunityKey");
                communityKeyXml.Add((new EntityKeyLoader()).CreateXml(company.CommunityKey));
                companyXml.Add(communityKeyXml);
            }

            // Name and the two flags are written as XML attributes, while the keys are written as
            // child elements.
            companyXml.SetAttributeValue("IsInSyncWithCommunity", company.IsInSyncWithCommunity);
            companyXml.SetAttributeValue("IsPublished", company.IsPublished);
            companyXml.Add((new EntityKeyLoader()).CreateXml(company.Key));
            companyXml.SetAttributeValue("Name", company.Name);
            return companyXml;
        }

        /// <summary>
        /// Returns null for a null entity. Only Key, Name and IsPublished are taken; IsPublished
        /// keeps its default when the attribute value is null, and the sync flag and community key
        /// are not set.
        /// </summary>
        public Company CreateFromEntity(Entity entity)
        {
            if (entity == null)
            {
                return null;
            }

            Company company = new Company
            {
                Key = entity.Key,
                Name = (string) entity.GetAttributeValue("Name", null)
            };
            object name = entity.GetAttributeValue("IsPublished", null);
            if (name != null)
            {
                company.IsPublished = (bool) name;
            }

            return company;
        }
    }
}
