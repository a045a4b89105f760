/*
 * Drives cost breakdown reports for the current domain and project through the base kpiClient
 * route and call helpers. A caller reads the Configuration, starts a report with Run, and then
 * uses its id to Generate, Download or ExportAsExcel it. Reports, Report and Delete look up or
 * remove saved reports. Projects fetches the project tree items that report options can point to.
 * Apart from Configuration, which uses GET, every call is a POST, even the ones that only read.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.cost.costbreakdown;
using alnevan.galnelio.kpi.domain.projects;
using alnevan.galnelio.report;
 
namespace alnevan.galnelio.kpi.domain.media
{
    public class kpiCostBreakdownClient : kpiClient
    {
        public kpiCostBreakdownClient(kpiClient parent) : base(parent) { }
 
        public async Task<CostBreakdownConfiguration> Configuration()
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/configuration");
            return await CreateServiceCall(serviceRoute).Get<CostBreakdownConfiguration>();
        }

        /// <summary>
        /// Posts the options and returns the SavedReport the service creates, whose id the id-based
        /// methods take.
        /// </summary>
        public async Task<SavedReport> Run(CostBreakdownOptions options)
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/run");
            return await CreateServiceCall(serviceRoute).Post<SavedReport,CostBreakdownOptions>(options);
        }

        /// <summary>
        /// The report id is added as a long, not as text, and the POST carries no body.
        /// </summary>
        public async Task<SavedReport> Generate(long reportId)
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/generate/{reportId}");
            serviceRoute.AddRouteValue("reportId", reportId);
            return await CreateServiceCall(serviceRoute).Post<SavedReport>();
        }

        /// <summary>
        /// Returns the report file as a raw byte array, fetched by POST with no body.
        /// </summary>
        public async Task<byte[]> Download(long reportId)
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/download/{reportId}");
            serviceRoute.AddRouteValue("reportId", reportId);
            return await CreateServiceCall(serviceRoute).Post<byte[]>();
        }

        /// <summary>
        /// Returns only the service's bool reply for the Excel export, not the file itself.
        /// </summary>
        public async Task<bool> ExportAsExcel(long reportId)
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/export/excel/{reportId}");
            serviceRoute.AddRouteValue("reportId", reportId);
            return await CreateServiceCall(serviceRoute).Post<bool>();
        }

        /// <summary>
        /// Lists all saved reports for the project with a bodyless POST.
        /// </summary>
        public async Task<IEnumerable<SavedReport>> Reports()
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/reports");
            return await CreateServiceCall(serviceRoute).Post<IEnumerable<SavedReport>>();
        }

        public async Task<SavedReport> Report(long reportId)
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/reports/{reportId}");
            serviceRoute.AddRouteValue("reportId", reportId);
            return await CreateServiceCall(serviceRoute).Post<SavedReport>();
        }

        /// <summary>
        /// allDescendants goes into the route. parentProjectIds is the request body and may be left
        /// null, in which case null is posted as is.
        /// </summary>
        public async Task<IEnumerable<ProjectTreeItem>> Projects(bool allDescendants, IEnumerable<long> parentProjectIds = null)
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/projects/{allDescendants}");
            serviceRoute.AddRouteValue("allDescendants", allDescendants);
            // Unlike every other call here, this one passes a second argument, 240, to
            // CreateServiceCall.
            return await CreateServiceCall(serviceRoute, 240).Post<IEnumerable<ProjectTreeItem>, IEnumerable<long>>(parentProjectIds);
        }

        /// <summary>
        /// Posts the ids to delete and returns the collection of saved reports the service sends
        /// back.
        /// </summary>
        public async Task<IEnumerable<SavedReport>> Delete(IEnumerable<long> ids)
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/delete");
            return await CreateServiceCall(serviceRoute).Post<IEnumerable<SavedReport>, IEnumerable<long>>(ids);
        }
    }
}
