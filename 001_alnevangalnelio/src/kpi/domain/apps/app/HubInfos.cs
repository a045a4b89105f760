/*
 * Wraps the hub definitions returned by kpiAppClient.HubDefs; the constructor sets infos to an
 * empty list.
 */
namespace alnevan.galnelio.kpi.domain.apps.app
{
    using System.Collections.Generic;

    public class HubInfos
    {
        public List<HubInfo> infos { get; set; }

        public HubInfos()
        {
            infos = new List<HubInfo>();
        }
    }
}
