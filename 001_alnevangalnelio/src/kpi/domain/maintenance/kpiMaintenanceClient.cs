/*
 * Sends maintenance requests for the current domain and project through the base kpiClient
 * helpers. CreateEntity posts the given runEntity to the entity create route and returns the
 * runEntity that the service sends back.
 */
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.kpi.domain.apps.activities;
using alnevan.galnelio.kpi.domain.logs;
using alnevan.galnelio.kpi.domain.media;
using Newtonsoft.Json;
  
namespace alnevan.galnelio.kpi.domain.maintenance
{
    public class kpiMaintenanceClient : kpiClient
    {
        public kpiMaintenanceClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

       public async Task<runEntity> CreateEntity(alnevan.galnelio.kpi.domain.apps.activities.runEntity entity )
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/maintenance/entity/create");
            return await CreateServiceCall(serviceRoute).Post<runEntity,runEntity>(entity);
        }
    }
}
