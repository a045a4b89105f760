/*
 * Fetches a domain user's out-of-office configuration. The route template has only {domainKey} and
 * {domainUserId} placeholders, and this method fills in the user id.
 */
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using alnevan.galnelio.domain;

namespace alnevan.galnelio.kpi.domain.outofoffice
{
    public class kpiOutOfOfficeClient : kpiClient
	{
		public kpiOutOfOfficeClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
		{ }

        public async Task<OutOfOfficeConfiguration> GetOutOfOfficeSettings(long domainUserId)
        {
            kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/outofofficesettings/{domainUserId=domainUserId}");

            routeHandler.AddRouteValue("domainUserId", domainUserId);

            return await CreateServiceCall(routeHandler).Get<OutOfOfficeConfiguration>();
        }
    }
}
