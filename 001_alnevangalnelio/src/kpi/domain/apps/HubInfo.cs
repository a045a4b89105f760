/*
 * Describes a hub definition returned by kpiAppClient.HubDef and HubDefs, with its entity
 * definition and whether it can hold folders.
 */
namespace alnevan.galnelio.kpi.domain.apps
{
    public class HubInfo
    {
        public string? entityDef { get; set; }

        public string? name { get; set; }

        public string? label { get; set; }

        public bool isFolderContainer { get; set; }


    }
}
