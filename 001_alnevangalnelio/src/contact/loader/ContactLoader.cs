/*
 * Maps full Contact objects, which carry a company and a profile photo beyond the header fields.
 * XML handling reuses ContactHeaderLoader's static header mapping and then adds a nested Company
 * element through CompanyLoader. Two further methods convert between a Contact and a generic
 * Entity of type alnevan_PeopleManager.alnevan_Contact. The entity that is written carries only
 * the two company labels among the labels and no company. Reading from an entity also takes
 * ShortLabel, LongLabel, DetailLabel and Company when present.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.company.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.contact.loader
{
    public class ContactLoader : LoaderBase<Contact>
    {
        public ContactLoader(SessionInstance session) : base("Contact", "Contacts", session)
        {
        }

        protected override void createFromXml(XElement contactXml, Contact contact)
        {
            ContactHeaderLoader.CreateFromXml(contactXml, contact);

            // The company is optional; without a Company child the contact's Company is left
            // untouched.
            var companyXml = contactXml.Element("Company");
            if (companyXml != null)
            {
                contact.Company = new CompanyLoader().CreateFromXml(companyXml);
            }
        }

        /// <summary>
        /// The photo attribute is added only when a photo exists, and the contact's own key object
        /// becomes the entity key.
        /// </summary>
        public Entity CreateEntityFromContact(Contact contact)
        {
            var entity = new Entity("alnevan_PeopleManager.alnevan_Contact");

            entity.AddAttribute("EmailAddress", EntityAttributeDataType.String, contact.EmailAddress);
            entity.AddAttribute("FirstName", EntityAttributeDataType.String, contact.FirstName);
            entity.AddAttribute("LastName", EntityAttributeDataType.String, contact.LastName);
            entity.AddAttribute("CompanyContactLabel", EntityAttributeDataType.String, contact.CompanyContactLabel);
            entity.AddAttribute("ContactCompanyLabel", EntityAttributeDataType.String, contact.ContactCompanyLabel);
            entity.AddAttribute("IsPublished", EntityAttributeDataType.Boolean, contact.IsPublished);

            if (contact.ProfilePhoto != null)
            {
                entity.SetValueFile("ProfilePhoto", contact.ProfilePhoto);
            }
            
            entity.AddAttribute("PersonId", EntityAttributeDataType.RecordIdentity, contact.PersonId);

            entity.Key = contact.Key;

            return entity;
        }

        public Contact CreateFromEntity(Entity entity)
        {
            // A null entity gives null instead of an empty contact.
            if (entity == null)
            {
                return null;
            }

            // Missing string attributes come back as the null default passed to GetAttributeValue.
            var contact = new Contact
            {
                Key = entity.Key,
                EmailAddress = (string) entity.GetAttributeValue("EmailAddress", null),
                FirstName = (string) entity.GetAttributeValue("FirstName", null),
                LastName = (string) entity.GetAttributeValue("LastName", null),
                ShortLabel = (string) entity.GetAttributeValue("ShortLabel", null),
                LongLabel = (string) entity.GetAttributeValue("LongLabel", null),
                DetailLabel = (string) entity.GetAttributeValue("DetailLabel", null),
                CompanyContactLabel = (string) entity.GetAttributeValue("CompanyContactLabel", null),
                ContactCompanyLabel = (string) entity.GetAttributeValue("ContactCompanyLabel", null),
            };
            
            object companyAttrValue = entity.GetAttributeValue("Company", null);
            if (companyAttrValue != null)
            {
                // The Company attribute is expected to hold an EntitySet, and only its first
                // entity is converted; a value of another type makes the cast throw.
                var companyEntitySet = (EntitySet) companyAttrValue;
                contact.Company = new CompanyLoader().CreateFromEntity(companyEntitySet.Entities.FirstOrDefault());
            }

            object isPublishedValue = entity.GetAttributeValue("IsPublished", null);
            // IsPublished and PersonId are assigned only when their attributes exist, so absent
            // values keep the Contact defaults.
            if (isPublishedValue != null)
            {
                contact.IsPublished = (bool) isPublishedValue;
            }

            EntityAttribute profilePhotoAttr = entity.GetAttribute("ProfilePhoto");
            if (profilePhotoAttr != null)
            {
                // The photo comes from the attribute's current file entity, resolved by
                // FileHelper.
                Entity fileEntity = FileHelper.GetCurrentFileEntityFromEntityAttributeSingle(profilePhotoAttr);
                contact.ProfilePhoto = FileHelper.GetFileItemFromFileDataEntity(fileEntity);
            }
            
            object personIdAttrValue = entity.GetAttributeValue("PersonId", null);
            if (personIdAttrValue != null)
            {
                contact.PersonId = (Guid) personIdAttrValue;
            }
            
            return contact;
        }

        protected override void createXml(Contact contact, XElement contactXml)
        {
            ContactHeaderLoader.CreateXml(contact, contactXml);

            // Written after the header mapping, as a nested child element.
            if (contact.Company != null)
            {
                contactXml.Add(new CompanyLoader().CreateXml(contact.Company));
            }
        }
    }
}
