/*
 * Sends company, certification, office and person records to domain-level endpoints; none of the
 * routes has a {projectId} segment. Each method posts its record as the body and awaits the reply
 * with ConfigureAwait(false). The Info types from this namespace serve as both request and
 * response. Add and update calls therefore return the record as the service sends it back, while
 * the remove calls return the service's reply as a string. Records are usually built with the Info
 * types' copying constructors, so any ids those constructors leave at 0 are posted as 0 unless the
 * caller sets them.
 */
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.contacts
{
    public class kpiContactClient : kpiClient
    {
        public kpiContactClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

        /// <summary>
        /// Returns the CompanyInfo the service sends back, not the argument that was posted.
        /// </summary>
        public async Task<CompanyInfo> Add(CompanyInfo companyInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/contacts/company/add");
            return await CreateServiceCall(route, 5).Post<CompanyInfo, CompanyInfo>(companyInfo).ConfigureAwait(false);
        }

        public async Task<CompanyInfo> Update(CompanyInfo companyInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/contacts/company/update");
            return await CreateServiceCall(route, 5).Post<CompanyInfo, CompanyInfo>(companyInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The posted CompanyId is whatever the caller put in the record. CertificationInfo's
        /// Certification-copying constructor leaves it at 0.
        /// </summary>
        public async Task<CertificationInfo> UpdateCertification(CertificationInfo certificationInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/contacts/company/updateCertification");
            return await CreateServiceCall(route, 5).Post<CertificationInfo, CertificationInfo>(certificationInfo).ConfigureAwait(false);
        }

        public async Task<CertificationInfo> AddCertification(CertificationInfo certificationInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/contacts/company/addCertification");
            return await CreateServiceCall(route, 5).Post<CertificationInfo, CertificationInfo>(certificationInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The target is identified by posting the full record rather than an id in the route, and
        /// the reply comes back as a plain string.
        /// </summary>
        public async Task<string> RemoveCertification(CertificationInfo certificationInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/contacts/company/removeCertification");
            return await CreateServiceCall(route, 5).Post<string, CertificationInfo>(certificationInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The whole OfficeInfo is posted as the body; the route carries no office or company id.
        /// </summary>
        public async Task<OfficeInfo> SetPrimaryOffice(OfficeInfo officeInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/offices/setPrimary");
            return await CreateServiceCall(route, 5).Post<OfficeInfo, OfficeInfo>(officeInfo).ConfigureAwait(false);
        }

        public async Task<OfficeInfo> AddOffice(OfficeInfo officeInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/offices/add");
            return await CreateServiceCall(route, 5).Post<OfficeInfo, OfficeInfo>(officeInfo).ConfigureAwait(false);
        }

        public async Task<OfficeInfo> UpdateOffice(OfficeInfo officeInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/offices/update");
            return await CreateServiceCall(route, 5).Post<OfficeInfo, OfficeInfo>(officeInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Like RemoveCertification, this posts the full record to identify the office and returns
        /// the reply as a string.
        /// </summary>
        public async Task<string> RemoveOffice(OfficeInfo officeInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/offices/remove");
            return await CreateServiceCall(route, 5).Post<string, OfficeInfo>(officeInfo).ConfigureAwait(false);
        }

        public async Task<ContactInfo> UpdateOffice(ContactInfo contactInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/contacts/people/addFromCommunity");
            return await CreateServiceCall(route, 5).Post<ContactInfo, ContactInfo>(contactInfo).ConfigureAwait(false);
        }

        public async Task<ContactInfo> AddFromCommunity(ContactInfo contactInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/contacts/people/addFromCommunity");
            return await CreateServiceCall(route, 5).Post<ContactInfo, ContactInfo>(contactInfo).ConfigureAwait(false);
        }

        public async Task<ContactInfo> AddContact(ContactInfo contactInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/contacts/people/add/{addToDomainCompany:bool?}");
            return await CreateServiceCall(route, 5).Post<ContactInfo, ContactInfo>(contactInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// CompanyId and OfficeId travel in the body. They are 0 when the record was built from a
        /// bare ContactHeader without a company key.
        /// </summary>
        public async Task<ContactInfo> UpdateContact(ContactInfo contactInfo)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/contacts/people/update");
            return await CreateServiceCall(route, 5).Post<ContactInfo, ContactInfo>(contactInfo).ConfigureAwait(false);
        }
    }
}
