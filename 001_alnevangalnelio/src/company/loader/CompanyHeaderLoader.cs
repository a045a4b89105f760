/*
 * Converts company headers to and from XML and builds them from generic entities. Only the name,
 * key, community key and three flags are read or written; all other header fields keep their
 * defaults on the way in and are left out on the way out.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.company.loader
{
    public class CompanyHeaderLoader
    {
        public CompanyHeader CreateFromXml(XElement companyXml)
        {
            CompanyHeader company = new CompanyHeader();

            company.Name = companyXml.GetString("Name");

            XElement companyKeyXml = companyXml.Element("Key");
            // Without a Key element the header keeps the fresh key its constructor assigned.
            if (companyKeyXml != null) { company.Key = new EntityKeyLoader().CreateFromXml(companyKeyXml); }

            XElement communityKeyXml = companyXml.Element("CommunityKey");
            if (communityKeyXml != null)
            {
                // The entity key sits one level down inside CommunityKey, the same nesting
                // CreateXml writes.
                XElement entityKeyXml = communityKeyXml.Element("Key");
                company.CommunityKey = new EntityKeyLoader().CreateFromXml(entityKeyXml);
            }

            company.IsInSyncWithCommunity = companyXml.GetBool("IsInSyncWithCommunity");
            company.IsPublished = companyXml.GetBool("IsPublished");
            // IsDomainCompany falls back to false when missing.
            company.IsDomainCompany = companyXml.GetBool("IsDomainCompany", false);

            return company;
        }

        public XElement CreateXml(CompanyHeader company)
        {
            XElement companyXml = new XElement("Company");

            // CommunityKey is written only for headers in the community, so reading the XML back
            // leaves CommunityKey unset for the rest.
            if (company.IsInCommunity)
            {
                XElement communityKeyXml = new XElement("CommunityKey");
                communityKeyXml.Add(new EntityKeyLoader().CreateXml(company.CommunityKey));
                companyXml.Add(communityKeyXml);
            }

            companyXml.SetAttributeValue("IsInSyncWithCommunity", company.IsInSyncWithCommunity);
            companyXml.SetAttributeValue("IsPublished", company.IsPublished);
            companyXml.SetAttributeValue("IsDomainCompany", company.IsDomainCompany);

            companyXml.Add(new EntityKeyLoader().CreateXml(company.Key));

            companyXml.SetAttributeValue("Name", company.Name);

            return companyXml;
        }

        public CompanyHeader CreateFromEntity(Entity entity)
        {
            if (entity == null) { return null; }

            CompanyHeader company = new CompanyHeader()
            {
                Key = entity.Key,
                Name = (string)entity.GetAttributeValue("Name", null)
            };

            // IsPublished is set only when the entity has that attribute; otherwise the new header
            // keeps its constructed value.
            object isPublished = entity.GetAttributeValue("IsPublished", null);
            if (isPublished != null) { company.IsPublished = (bool)isPublished; }

            return company;
        }
    }
}
