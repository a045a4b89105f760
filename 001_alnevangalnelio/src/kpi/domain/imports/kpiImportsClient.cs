/*
 * Drives imports for one app over the service. Upload posts a file stream, Process starts
 * processing a batch, GetStatus reads a batch's ImportState, and Export streams data out. It also
 * lists and saves a project's import configurations. Every call uses the same 240-minute timeout
 * and builds its route from CreateDefaultRoute plus explicit route values.
 */
using alnevan.galnelio.hub.definition.import;
using alnevan.galnelio.import;
using alnevan.galnelio.import.appImport;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.imports
{
    public class kpiImportsClient : kpiClient
    {
        // Override the default timeout due to the potential for large imports
        private const int _timeoutMinutes = 240;

        /// <summary>
        /// Takes the app-level client as its parent; every route here carries projectId and appName
        /// segments.
        /// </summary>
        public kpiImportsClient(apps.kpiAppClient kpiAppClient) : base(kpiAppClient)
        {

        }

        public async Task<ImportState> Upload(Stream stream, string fileName, string importDef)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/{importDef}/upload/{fileName=fileName}");
            route.AddRouteValue("fileName", fileName);
            route.AddRouteValue("importDef", importDef);
            // The stream is sent as the POST body, and the response is deserialized into an
            // ImportState.
            return await CreateServiceCall(route, _timeoutMinutes).Post<ImportState, Stream>(stream);
        }

        /// <summary>
        /// Unlike Export, this adds entityId to the route even when it is null. It posts no body;
        /// the batch and import definition are carried only in the route.
        /// </summary>
        public async Task<ImportState> Process(string batchId, string importDef, long? entityId = null)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/{importDef}/process/{batchId}/{entityId}");
            route.AddRouteValue("batchId", batchId);
            route.AddRouteValue("importDef", importDef);
            route.AddRouteValue("entityId", entityId);
            return await CreateServiceCall(route, _timeoutMinutes).Post<ImportState>();
        }

        /// <summary>
        /// Reads status with a POST that has no body. The route has no importDef segment, so the
        /// status is looked up by batchId alone.
        /// </summary>
        public async Task<ImportState> GetStatus(string batchId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/status/{batchId}");
            route.AddRouteValue("batchId", batchId);
            return await CreateServiceCall(route, _timeoutMinutes).Post<ImportState>();
        }

        /// <summary>
        /// entityId goes into the route only when it has a value. With no options the stream is
        /// fetched by GET, and with options they are posted as the body. The cancellationToken is
        /// passed to whichever stream call runs.
        /// </summary>
        public async Task<Stream> Export(string importDef, long? entityId = null, ExportOptions options = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/{importDef}/export/{entityId}");
            route.AddRouteValue("importDef", importDef);
            if (entityId.HasValue) {
                route.AddRouteValue("entityId", entityId.Value);
            }
            var call = CreateServiceCall(route, _timeoutMinutes);
            if (options == null) {
                return await call.GetStream(cancellationToken);
            }
            return await call.GetStreamPost(options, cancellationToken);
        }

        /// <summary>
        /// Writes the projectId argument into the {projectId} segment and deserializes the response
        /// as a list of ImportInfo.
        /// </summary>
        public async Task<List<ImportInfo>> GetAvailableImportConfigs(long projectId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/get");
            route.AddRouteValue("projectId", projectId);
            return await CreateServiceCall(route, _timeoutMinutes).Get<List<ImportInfo>>();
        }

        /// <summary>
        /// Posts the ImportInfo as the body and returns the ImportInfo deserialized from the
        /// response, not the argument object.
        /// </summary>
        public async Task<ImportInfo> SaveImportConfig(long projectId, ImportInfo info)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/save");
            route.AddRouteValue("projectId", projectId);
            return await CreateServiceCall(route, _timeoutMinutes).Post<ImportInfo, ImportInfo>(info);
        }
    }
}
