/*
 * Maps a Company onto an EntityData record under a fixed entity definition name, taking the key's
 * parts and a handful of header fields; a null company gives null. Name is written twice, as Name
 * and as ShortLabel. Key must be non-null, which the Company constructors ensure.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.company
{
    public class CompanyToEntityDataConverter : IConverter<Company, EntityData>
    {
        public EntityData Convert(Company source)
        {
            if (source == null) { return null; }

            EntityData entityData = new EntityData("alnevan_CompanyManager.alnevan_Company", source.Key.Id, source.Key.Instance, source.Key.InstanceId, source.Key.PartitionId, source.Key.DomainKey);
            entityData.String("CompanyEmail", source.CompanyEmail);
            entityData.String("CompanyOverview", source.CompanyOverview);
            entityData.String("DBNo", source.DBNo);
            entityData.String("GovernmentId", source.GovernmentId);
            entityData.Boolean("IsDomainCompany", source.IsDomainCompany);
            entityData.String("LegalName", source.LegalName);
            entityData.String("Name", source.Name);
            entityData.String("ShortLabel", source.Name);
            entityData.String("VendorNumber", source.VendorNumber);
            entityData.String("Website", source.Website);
            // Called after every value is set, so it applies to all the fields written above.
            entityData.SetUnchanged();

            return entityData;
        }
    }
}
