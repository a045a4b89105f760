/*
 * Turns a Contact into an EntityData record of type alnevan_PeopleManager.alnevan_Contact, copying
 * its key parts, three text fields and the person guid. A company is nested under "Company"
 * through a separate company converter. The includeEmptyCompany flag decides whether a company
 * marked empty is still converted.
 */
using System;
using alnevan.galnelio.company;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.contact
{
    public class ContactToEntityDataConverter : IConverter<Contact, EntityData>
    {
        private readonly IConverter<Company, EntityData> _companyConverter;
        private readonly bool _includeEmptyCompany;

        /// <summary>
        /// Uses a new CompanyToEntityDataConverter for the nested company.
        /// </summary>
        public ContactToEntityDataConverter(bool includeEmptyCompany)
            : this(new CompanyToEntityDataConverter(), includeEmptyCompany)
        {
        }

        public ContactToEntityDataConverter(IConverter<Company, EntityData> companyConverter, bool includeEmptyCompany)
        {
            _companyConverter = companyConverter;
            _includeEmptyCompany = includeEmptyCompany;
        }

        public EntityData Convert(Contact source)
        {
            // A null contact converts to null rather than to an empty record.
            if (source == null)
            {
                return null;
            }

            var entityData = new EntityData("alnevan_PeopleManager.alnevan_Contact", source.Key.Id, source.Key.Instance, source.Key.InstanceId, source.Key.PartitionId, source.Key.DomainKey)
                .String("ShortLabel", source.ShortLabel)
                .String("ContactCompanyLabel", source.ContactCompanyLabel)
                .String("EmailAddress", source.EmailAddress)
                .Guid("PersonId",source.PersonId);

            if (source.Company != null)
            {
                // Example: with includeEmptyCompany false, a company whose IsEmpty is true is
                // skipped; with it true, every non-null company is converted.
                if (_includeEmptyCompany || !source.Company.IsEmpty)
                {
                    // A null company converter or a null conversion result leaves the Company
                    // entry out.
                    var companyData = _companyConverter?.Convert(source.Company);
                    if (companyData != null)
                    {
                        entityData.Add("Company", companyData, EntityAttributeDataItemState.Loaded);
                    }
                }
            }

            return entityData;
        }
    }
}
