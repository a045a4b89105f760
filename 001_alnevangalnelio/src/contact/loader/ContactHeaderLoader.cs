/*
 * Maps ContactHeader objects to and from XML for the loader base, which is given the element names
 * Contact and Contacts. The protected overrides delegate to internal static methods so that
 * ContactLoader can reuse the same header mapping before it adds the company. Reading fills scalar
 * fields from the element and then keys from child elements. Writing emits keys as child elements
 * and each scalar as an attribute of the name reading looks for.
 */
using System;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.contact.loader
{
    public class ContactHeaderLoader : LoaderBase<ContactHeader>
    {
        public ContactHeaderLoader(SessionInstance session) : base("Contact", "Contacts", session)
        {

        }

        protected override void createFromXml(XElement contactXml, ContactHeader contact)
        {
            CreateFromXml(contactXml, contact);
        }
        
        /// <summary>
        /// Fills the passed header in place rather than returning a new one.
        /// </summary>
        internal static void CreateFromXml(XElement contactXml, ContactHeader contact)
        {
            contact.EmailAddress = contactXml.GetString("EmailAddress");
            contact.PersonId = contactXml.GetGuid("PersonId");
            contact.FirstName = contactXml.GetString("FirstName");
            contact.LastName = contactXml.GetString("LastName");
            contact.IsPublished = contactXml.GetBool("IsPublished");
            contact.Title = contactXml.GetString("Title");
            contact.ShortLabel = contactXml.GetString("ShortLabel");
            contact.LongLabel = contactXml.GetString("LongLabel");
            contact.DetailLabel = contactXml.GetString("DetailLabel");
            contact.ContactCompanyLabel = contactXml.GetString("ContactCompanyLabel");
            contact.CompanyContactLabel = contactXml.GetString("CompanyContactLabel");
            
            // The contact's own key is a direct Key child, unlike the community and company keys
            // below.
            var contactKeyXml = contactXml.Element("Key");
            if (contactKeyXml != null)
            {
                contact.Key = new EntityKeyLoader().CreateFromXml(contactKeyXml);
            }
            
            // PersonId is read a second time with Guid.Empty as the fallback, and this later value
            // is the one kept; CreateXml writes PersonId only when it differs from Guid.Empty.
            contact.PersonId = contactXml.GetGuid("PersonId", Guid.Empty);
            
			// The community key sits inside a CommunityKey wrapper, so its Key element is taken
			// from that wrapper, matching the nesting CreateXml produces.
			var communityKeyXml = contactXml.Element("CommunityKey");
			if (communityKeyXml != null)
			{
				var entityKeyXml = communityKeyXml.Element("Key");
				contact.CommunityKey = new EntityKeyLoader().CreateFromXml(entityKeyXml);
			}

			// Same wrapper pattern as the community key, under CompanyKey.
			var companyKeyXml = contactXml.Element("CompanyKey");
			if (companyKeyXml != null)
			{
				var entityKeyXml = companyKeyXml.Element("Key");
				contact.CompanyKey = new EntityKeyLoader().CreateFromXml(entityKeyXml);
			}
			contact.IsInSyncWithCommunity = contactXml.GetBool("IsInSyncWithCommunity");
			contact.IsPublished = contactXml.GetBool("IsPublished");
			contact.IsDomainAdmin = contactXml.GetBool("IsDomainAdmin");
			contact.AccountInvitationSentDateTime = contactXml.GetDateTime("AccountInvitationSentDateTime");
			contact.ActivationDateTime = contactXml.GetDateTime("ActivationDateTime");
        }

        protected override void createXml(ContactHeader contact, XElement contactXml)
        {
            CreateXml(contact, contactXml);
        }
        
        internal static void CreateXml(ContactHeader contact, XElement contactXml)
        {
            // A null or empty key is left out, so reading such XML leaves the target's Key as it
            // was.
            if (contact.Key != null && !contact.Key.IsEmpty())
            {
                contactXml.Add(new EntityKeyLoader().CreateXml(contact.Key));
            }

            // Each foreign key gets its own wrapper element so it can be told apart from the
            // contact's own Key child.
            if (contact.CommunityKey != null)
            {
                var communityKeyXml = new XElement("CommunityKey");
                communityKeyXml.Add(new EntityKeyLoader().CreateXml(contact.CommunityKey));
                contactXml.Add(communityKeyXml);
            }

            if (contact.CompanyKey != null)
            {
                var companyKeyXml = new XElement("CompanyKey");
                companyKeyXml.Add(new EntityKeyLoader().CreateXml(contact.CompanyKey));
                contactXml.Add(companyKeyXml);
            }

            // XElement.SetAttributeValue removes the attribute when given null, so null values
            // produce no attribute.
            contactXml.SetAttributeValue("IsInSyncWithCommunity", contact.IsInSyncWithCommunity);
            contactXml.SetAttributeValue("IsPublished", contact.IsPublished);
            contactXml.SetAttributeValue("IsDomainAdmin", contact.IsDomainAdmin);
            contactXml.SetAttributeValue("AccountInvitationSentDateTime", contact.AccountInvitationSentDateTime);
            contactXml.SetAttributeValue("ActivationDateTime", contact.ActivationDateTime);
            contactXml.SetAttributeValue("EmailAddress", contact.EmailAddress);
            contactXml.SetAttributeValue("FirstName", contact.FirstName);
            contactXml.SetAttributeValue("LastName", contact.LastName);
            // Guid.Empty counts as no person and is not written.
            if (contact.PersonId != Guid.Empty)
            {
                contactXml.SetAttributeValue("PersonId", contact.PersonId);
            }
            contactXml.SetAttributeValue("Title", contact.Title);
            if (contact.PersonId != Guid.Empty)
            {
                contactXml.SetAttributeValue("PersonId", contact.PersonId);
            }
            contactXml.SetAttributeValue("ShortLabel", contact.ShortLabel);
            contactXml.SetAttributeValue("DetailLabel", contact.DetailLabel);
            contactXml.SetAttributeValue("LongLabel", contact.LongLabel);
            contactXml.SetAttributeValue("CompanyContactLabel", contact.CompanyContactLabel);
            contactXml.SetAttributeValue("ContactCompanyLabel", contact.ContactCompanyLabel);
        }

    }
}
