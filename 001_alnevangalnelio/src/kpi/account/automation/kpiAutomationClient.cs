/*
 * Client for an account's automation scenarios. Each method builds a default route from its
 * service path and calls it: it lists scenarios by GET, and saves or deletes one by posting the
 * scenario and returning the bool reply as a task.
 */
using alnevan.galnelio.host.automation;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.account.automation
{
    public class kpiAutomationClient : kpiClient
    {
        public kpiAutomationClient(kpiAccountClient kpiAccountClient) : base(kpiAccountClient)
        {
        }

        public Task<ScenarioCollection> ListScenarios()
        {
            var route = CreateDefaultRoute("host/account/automation/scenario/list");

            return CreateServiceCall(route).Get<ScenarioCollection>();
        }

        public Task<bool> SaveScenario(Scenario scenario)
        {
            var route = CreateDefaultRoute("host/account/automation/scenario/save");

            return CreateServiceCall(route).Post<bool, Scenario>(scenario);
        }

        public Task<bool> DeleteScenario(Scenario scenario)
        {
            var route = CreateDefaultRoute("host/account/automation/scenario/delete");

            return CreateServiceCall(route).Post<bool, Scenario>(scenario);
        }
    }
}
