/*
 * Works with one app, identified by Name and reached from kpiAppsClient. It creates child clients
 * for activities, signatures, imports, extracts, folders and requests, each with this client as
 * parent. It also calls app-wide routes for file data, hub definitions, triggers, auto-numbering,
 * operations, lists and settings. Every route template here contains {appName}, which only the
 * addDefaultRouteValues override supplies.
 */
namespace alnevan.galnelio.kpi.domain.apps
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using alnevan.galnelio.hub.entity;
    using alnevan.galnelio.hub.query;
    using alnevan.galnelio.kpi.domain.apps.activities;
    using alnevan.galnelio.kpi.domain.apps.extracts;
    using alnevan.galnelio.kpi.domain.apps.folders;
    using alnevan.galnelio.kpi.domain.apps.requests;
    using alnevan.galnelio.kpi.domain.apps.settings;
    using alnevan.galnelio.kpi.domain.imports;
    using alnevan.galnelio.kpi.domain.query;
    using alnevan.galnelio.kpi.domain.signature;
    using alnevan.galnelio.triggers;

    public class kpiAppClient : kpiClient
    {
        public string Name { get; protected set; }

        public kpiAppClient(kpiAppsClient parent, string name) : base(parent)
        {
            Name = name;
        }

        /// <summary>
        /// Each child-client factory below creates a new object on every call and makes no network
        /// request.
        /// </summary>
        public kpiActivitiesClient Activities()
        {
            return new kpiActivitiesClient(this);
        }

        public kpiSignaturesClient Signatures()
        {
            return new kpiSignaturesClient(this);
        }

        public kpiImportsClient Imports()
        {
            return new kpiImportsClient(this);
        }

        public kpiExtractsClient Extracts()
        {
            return new kpiExtractsClient(this);
        }

        public kpiFoldersClient Folders()
        {
            return new kpiFoldersClient(this);
        }

        public kpiRequestClient Request()
        {
            return new kpiRequestClient(this);
        }

        /// <summary>
        /// Splits identifier on '-': "42-7" gives entityId "42" and fileEntityId "7", and "42"
        /// gives an empty fileEntityId. Anything after a second dash, as in "1-2-3", is dropped. A
        /// null identifier throws before any request is made.
        /// </summary>
        public async Task<byte[]> FileData(string identifier)
        {
            string[] parts = identifier.Split('-');
            string entityId = parts[0];
            string fileEntityId = parts.Length == 1 ? "" : parts[1];

            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/file/data/{entityId}/{fileEntityId}");
            route.AddRouteValue("entityId", entityId);
            route.AddRouteValue("fileEntityId", fileEntityId);
            return await CreateServiceCall(route).Get<byte[]>();

        }

        public async Task<HubInfo?> HubDef()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/hubdef");
            return await CreateServiceCall(route).Get<HubInfo>();
        }

        /// <summary>
        /// app.HubInfos is the wrapper type in the apps.app namespace, holding a list of HubInfo.
        /// </summary>
        public async Task<app.HubInfos?> HubDefs()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/hubdefs");
            return await CreateServiceCall(route).Get<app.HubInfos>();
        }

        public async Task<IEnumerable<Trigger>?> Triggers()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/triggers");
            return await CreateServiceCall(route).Get<IEnumerable<Trigger>>();
        }

        /// <summary>
        /// Posts the whole trigger collection and returns the collection the server sends back.
        /// </summary>
        public async Task<IEnumerable<Trigger>?> SaveTriggers(IEnumerable<Trigger> triggers)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/triggers/save");
            return await CreateServiceCall(route).Post<IEnumerable<Trigger>, IEnumerable<Trigger>>(triggers);
        }

        /// <summary>
        /// Puts entityDef and attributeName into the route and posts the entity data wrapped in
        /// PackedEntityData, reading the reply as a string.
        /// </summary>
        public async Task<string?> AutoNumber(string entityDef, string attributeName, EntityData entityData)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/entitydefs/{entityDef}/attributes/{attributeName}/autonumber");
            route.AddRouteValue("entityDef", entityDef);
            route.AddRouteValue("attributeName", attributeName);
            PackedEntityData packedEntityData = new PackedEntityData(entityData);
            return await CreateServiceCall(route).Post<string, PackedEntityData>(packedEntityData);
        }

        public async Task<IEnumerable<string>?> Operations()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/operations");
            return await CreateServiceCall(route).Get<IEnumerable<string>>();
        }

        public async Task<IEnumerable<AppList>?> Lists()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/lists");
            return await CreateServiceCall(route).Get<IEnumerable<AppList>>();
        }

        /// <summary>
        /// Fills {appName} from Name for routes built by this client; it does not call the base
        /// version.
        /// </summary>
        internal override void addDefaultRouteValues(kpiRoute route)
        {
            route.AddRouteValue("appName", Name);
        }

        /// <summary>
        /// Reads all settings of the app through the settings/all route as name, value and label
        /// entries.
        /// </summary>
        public async Task<IEnumerable<SettingInfo>?> Settings()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/settings/all");
            return await CreateServiceCall(route).Get<IEnumerable<SettingInfo>>();
        }
    }
}
