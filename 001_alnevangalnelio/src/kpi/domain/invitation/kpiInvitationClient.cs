/*
 * Wraps the invitation endpoints of the service by building routes and issuing calls through the
 * base kpiClient helpers. Each method builds a route from a template, fills the placeholders it
 * names, and awaits one typed GET or POST. The domain configuration is read and written through
 * the same route: GetDomainConfiguration reads it with GET, and UpdateDomainConfiguration posts a
 * full configuration and returns the one the service sends back.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
 
namespace alnevan.galnelio.kpi.domain.invitation
{
    public class kpiInvitationClient : kpiClient
    {
        public kpiInvitationClient(kpiClient kpiClient) : base(kpiClient)
        {
        }
        public async Task<List<AppLicenseRequirement>> LicenseRequirements(string appNames)
        {
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/invitations/licenserequirements/{appnames=appnames}");
            // appNames goes into the route as one string, unchanged.
            serviceRoute.AddRouteValue("appnames", appNames);
            return await CreateServiceCall(serviceRoute).Get<List<AppLicenseRequirement>>();
        }

        /// <summary>
        /// Get User Invitation Configuration for current domain
        /// </summary>
        public async Task<DomainInvitationConfiguration> GetDomainConfiguration()
        {
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/invitations/configuration");
            return await CreateServiceCall(serviceRoute).Get<DomainInvitationConfiguration>();
        }

        /// <summary>
        /// Update domain configuration
        /// </summary>
        public async Task<DomainInvitationConfiguration> UpdateDomainConfiguration(DomainInvitationConfiguration configuration)
        {
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/invitations/configuration");
            return await CreateServiceCall(serviceRoute).Post<DomainInvitationConfiguration, DomainInvitationConfiguration>(configuration);
        }

    }
}
