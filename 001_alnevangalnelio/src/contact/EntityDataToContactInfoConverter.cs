/*
 * Builds a ContactInfo from an EntityData record: the company short label from the nested Company
 * entity, two labels, the id and the profile photo's current file guid.
 */
using System;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.contact
{
    public class EntityDataToContactInfoConverter : IConverter<EntityData, ContactInfo>
    {
        public ContactInfo Convert(EntityData source)
        {
            if (source == null)
            {
                return null;
            }

            var contactInfo = new ContactInfo()
                .CompanyShortLabel(source.Entity("Company")?.String("ShortLabel"))
                .ContactCompanyLabel(source.String("ContactCompanyLabel"))
                .ShortLabel(source.String("ShortLabel"));

            // Ids of zero or below are not copied, so the contact's Id stays unset and reads as
            // null.
            if (source.Id() > 0)
            {
                contactInfo.Id(source.Id());
            }

            var profilePhotoAttr = source.Entity("ProfilePhoto");
            var currentFileEntity = profilePhotoAttr?.Entity("CurrentFile");
            if (currentFileEntity != null)
            {
                // A missing guid falls back to Guid.Empty, which is then treated as no photo.
                var profilePhotoGuid = currentFileEntity.GuidOrDefault("Guid", Guid.Empty);
                if (profilePhotoGuid != Guid.Empty)
                {
                    contactInfo.ProfilePhotoGuid(profilePhotoGuid);
                }
            }

            return contactInfo;
        }
    }
}
