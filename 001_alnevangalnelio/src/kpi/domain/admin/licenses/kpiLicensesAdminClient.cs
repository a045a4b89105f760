/*
 * Reads the domain's product licenses and assigns licenses to domain users. Both routes are
 * domain-level, with no project segment.
 */
namespace alnevan.galnelio.kpi.domain.admin.licenses;

using alnevan.galnelio.license;
using System.Collections.Generic;
using System.Threading.Tasks;

public class kpiLicensesAdminClient : kpiClient
{
    /// <summary>
    /// Body posted by AssignLicenses: the domain user ids to receive licenses and the Products
    /// strings to assign.
    /// </summary>
    public class LicenseAssignmentRequest
    {
        public long[] DomainUserIds { get; set; }
        public string[] Products { get; set; }
    }

    public kpiLicensesAdminClient(kpiClient parent)
        : base(parent)
    {
    }

    public async Task<IEnumerable<ProductLicenseInfo>> RetrieveDomainLicenses()
    {
        var route = CreateDefaultRoute("v1/domains/{domainKey}/admin/licenses/retrievedomainlicenses");
        return await CreateServiceCall(route).Get<IEnumerable<ProductLicenseInfo>>();
    }

    public async Task<IReadOnlyDictionary<string, string>> AssignLicenses(LicenseAssignmentRequest request)
    {
        var route = CreateDefaultRoute("v1/domains/{domainKey}/admin/licenses/assignlicenses");
        // The response is a string-to-string dictionary that is read-only to the caller.
        return await CreateServiceCall(route).Post<IReadOnlyDictionary<string, string>, LicenseAssignmentRequest>(request);
    }
}
