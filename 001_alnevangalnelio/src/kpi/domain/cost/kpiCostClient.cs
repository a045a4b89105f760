/*
 * Gets the project's currency info with a GET. It also creates kpiCostCalculationsClient instances
 * that take this client as their parent.
 */
using System.Threading.Tasks;
using alnevan.galnelio.currency;

namespace alnevan.galnelio.kpi.domain.cost
{
    public class kpiCostClient : kpiClient
    {
        public kpiCostClient(kpiClient parent) : base(parent)
        {

        }

        public async Task<CurrencyInfo> GetCurrencyInfo()
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/cost/getCurrencyInfo");
            return await CreateServiceCall(route, 5).Get<CurrencyInfo>().ConfigureAwait(false);
        }

        /// <summary>
        /// Returns a new client on every call; nothing is cached.
        /// </summary>
        public kpiCostCalculationsClient Calculations()
        {
            return new kpiCostCalculationsClient(this);
        }
    }
}
