/*
 * Acts as the entry point for domain-scoped service calls. It holds a kpiClientContext and hands
 * out a sub-client for each feature area, passing itself to that sub-client's constructor. A few
 * calls (Access, Query, QueryV2) are made directly from here: each builds a route template and
 * sends it through CreateServiceCall. The addDefaultRouteValues override fills the {domainKey} and
 * {projectId} placeholders from the context, so the context must carry a domain key, and also a
 * project id for routes that name {projectId}. Sub-clients are not cached, and each accessor call
 * returns a new instance.
 */
using System.Threading.Tasks;

using alnevan.galnelio.domain;

namespace alnevan.galnelio.kpi.domain
{
    public class kpiDomainClient : kpiClient, kpiIClientContextProvider
    {
        /// <summary>
        /// Holds the domain key, the optional project id and the fallback app name that App and
        /// addDefaultRouteValues read. The public constructor sets it, and the protected setter
        /// limits later changes to this class and derived classes.
        /// </summary>
        public kpiClientContext Context { get; protected set; }

        /// <summary>
        /// Builds a client from an existing domain client by handing it to the base constructor.
        /// This constructor does not assign Context itself, so a derived class that uses it must
        /// set Context if it needs one.
        /// </summary>
        protected kpiDomainClient(kpiDomainClient client)
            : base(client)
        {
        }

        /// <summary>
        /// Creates a top-level client: null goes to the base constructor, and all default route
        /// values later come from the given context.
        /// </summary>
        public kpiDomainClient(kpiClientContext context)
            : base(null)
        {
            this.Context = context;
        }

        /// <summary>
        /// Like every feature accessor below, this builds a new sub-client on each call and passes
        /// this client to it. Two calls therefore give two separate instances, both built from this
        /// same client.
        /// </summary>
        public galnelio.kpi.domain.internals.start.kpiStartClient Start()
        {
            return new galnelio.kpi.domain.internals.start.kpiStartClient(this);
        }

        public galnelio.kpi.domain.apps.kpiAppsClient Apps()
        {
            return new galnelio.kpi.domain.apps.kpiAppsClient(this);
        }

        /// <summary>
        /// Resolves the target app before building its client. A null or empty appName falls back
        /// to Context.AppName, so App() and App("") both use the context's app, while App("sales")
        /// uses "sales" as given. The app client is built on a new apps client from Apps().
        /// </summary>
        public galnelio.kpi.domain.apps.kpiAppClient App(string appName = null)
        {
            if (string.IsNullOrEmpty(appName))
            {
                appName = this.Context.AppName;
            }

            return new galnelio.kpi.domain.apps.kpiAppClient(this.Apps(), appName);
        }
        public galnelio.kpi.domain.allocations.kpiCashflowForecastClient CashflowForecast()
        {
            return new galnelio.kpi.domain.allocations.kpiCashflowForecastClient(this);
        }

        public galnelio.kpi.domain.allocations.kpiEarnedValueClient EarnedValue()
        {
            return new galnelio.kpi.domain.allocations.kpiEarnedValueClient(this);
        }

        public galnelio.kpi.domain.eventletter.kpiEventLetterClient EventLetters()
        {
            return new galnelio.kpi.domain.eventletter.kpiEventLetterClient(this);
        }

        public galnelio.kpi.domain.dashboards.kpiDashboardsClient Dashboards()
        {
            return new galnelio.kpi.domain.dashboards.kpiDashboardsClient(this);
        }

        public galnelio.kpi.domain.analytics.kpiAnalyticsDashboardClient AnalyticsDashboards()
        {
            return new galnelio.kpi.domain.analytics.kpiAnalyticsDashboardClient(this);
        }

        public galnelio.kpi.domain.capitalplan.kpiCapitalPlanClient CapitalPlan()
        {
            return new galnelio.kpi.domain.capitalplan.kpiCapitalPlanClient(this);
        }

        public galnelio.kpi.domain.markup.kpiMarkupClient Markups()
        {
            return new galnelio.kpi.domain.markup.kpiMarkupClient(this);
        }

        public galnelio.kpi.domain.filemanager.kpiFileManagerClient FileManager()
        {
            return new galnelio.kpi.domain.filemanager.kpiFileManagerClient(this);
        }

        public galnelio.kpi.domain.permissions.kpiPermissionsClient Permissions()
        {
            return new galnelio.kpi.domain.permissions.kpiPermissionsClient(this);
        }

        public galnelio.kpi.domain.projects.kpiProjectsClient Projects()
        {
            return new galnelio.kpi.domain.projects.kpiProjectsClient(this);
        }

        public galnelio.kpi.domain.file.kpiFileRepositoryClient FileRepository()
        {
            return new galnelio.kpi.domain.file.kpiFileRepositoryClient(this);
        }

        public galnelio.kpi.domain.media.kpiMediaClient Media()
        {
            return new galnelio.kpi.domain.media.kpiMediaClient(this);
        }

        public galnelio.kpi.domain.media.kpiMediaManagerClient MediaManager()
        {
            return new galnelio.kpi.domain.media.kpiMediaManagerClient(this);
        }

        public galnelio.kpi.domain.qrcode.kpiQRCodeManagerClient QRCodeManager()
        {
            return new galnelio.kpi.domain.qrcode.kpiQRCodeManagerClient(this);
        }

        public galnelio.kpi.domain.render.kpiRenderClient Render()
        {
            return new galnelio.kpi.domain.render.kpiRenderClient(this);
        }

        public galnelio.kpi.domain.queue.kpiQueueClient Queue()
        {
            return new galnelio.kpi.domain.queue.kpiQueueClient(this);
        }

        public galnelio.kpi.domain.admin.kpiAdminClient Admin()
        {
            return new galnelio.kpi.domain.admin.kpiAdminClient(this);
        }

        public galnelio.kpi.domain.projectdirectory.kpiProjectDirectoryClient ProjectDirectory()
        {
            return new galnelio.kpi.domain.projectdirectory.kpiProjectDirectoryClient(this);
        }

        public galnelio.kpi.domain.shares.kpiSharesClient Shares()
        {
            return new galnelio.kpi.domain.shares.kpiSharesClient(this);
        }
        public galnelio.kpi.domain.snapshot.kpiSnapshotClient Snapshot()
        {
            return new galnelio.kpi.domain.snapshot.kpiSnapshotClient(this);
        }
        public galnelio.kpi.domain.startupapp.kpiStartupAppClient StartupApp()
        {
            return new galnelio.kpi.domain.startupapp.kpiStartupAppClient(this);
        }
        public galnelio.kpi.domain.onboarding.kpiOnboardingClient Onboarding()
        {
            return new galnelio.kpi.domain.onboarding.kpiOnboardingClient(this);
        }

        public galnelio.kpi.domain.launch.kpiLaunchClient Launch()
        {
            return new galnelio.kpi.domain.launch.kpiLaunchClient(this);
        }
        public galnelio.kpi.domain.extract.kpiExtractClient Extract()
        {
            return new galnelio.kpi.domain.extract.kpiExtractClient(this);
        }
        public galnelio.kpi.domain.internals.kpiInternalClient Internal()
        {
            return new galnelio.kpi.domain.internals.kpiInternalClient(this);
        }

        public galnelio.kpi.domain.media.kpiWorkBreakdownClient WorkBreakdown()
        {
            return new galnelio.kpi.domain.media.kpiWorkBreakdownClient(this);
        }

        public galnelio.kpi.domain.invitation.kpiInvitationClient Invitation()
        {
            return new galnelio.kpi.domain.invitation.kpiInvitationClient(this);
        }
        public galnelio.kpi.domain.reports.kpiReportsClient Reports()
        {
            return new galnelio.kpi.domain.reports.kpiReportsClient(this);
        }

        public galnelio.kpi.domain.search.kpiSearchClient Search()
        {
            return new galnelio.kpi.domain.search.kpiSearchClient(this);
        }

        public galnelio.kpi.domain.embeddedworksheet.kpiEmbeddedWorksheetClient EmbeddedWorksheet()
        {
            return new galnelio.kpi.domain.embeddedworksheet.kpiEmbeddedWorksheetClient(this);
        }
        /// <summary>
        /// Sends a GET to host/domains/{domainKey}/access and returns the body as DomainAccess. The
        /// template names only {domainKey}, so this call does not need a project id in the context.
        /// </summary>
        public async Task<DomainAccess> Access()
        {
            var route = CreateDefaultRoute("host/domains/{domainKey}/access");

            return await CreateServiceCall(route).Get<DomainAccess>();
        }

        public domain.cost.kpiCostClient Cost()
        {
            return new galnelio.kpi.domain.cost.kpiCostClient(this);
        }

        public domain.contacts.kpiContactClient Contact()
        {
            return new galnelio.kpi.domain.contacts.kpiContactClient(this);
        }

        public domain.maintenance.kpiMaintenanceClient Maintenance()
        {
            return new galnelio.kpi.domain.maintenance.kpiMaintenanceClient(this);
        }

        /// <summary>
        /// Posts the query object as the request body to the v1 project query route. The template
        /// needs both {domainKey} and {projectId}, and addDefaultRouteValues supplies the latter
        /// only when Context.ProjectId has a value.
        /// </summary>
        public async Task<query.QueryResult> Query(hub.query.Query query)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/query");

            return await CreateServiceCall(route).Post<query.QueryResult, hub.query.Query>(query);
        }

        /// <summary>
        /// Uses the same request body and result type as Query but sends them to the v2 route.
        /// Callers pick the version by choosing the method, and nothing here switches between them.
        /// </summary>
        public async Task<query.QueryResult> QueryV2(hub.query.Query query)
        {
            var route = CreateDefaultRoute("v2/domains/{domainKey}/projects/{projectId}/query");

            return await CreateServiceCall(route).Post<query.QueryResult, hub.query.Query>(query);
        }

        public entities.kpiEntitiesClient Entities()
        {
            return new galnelio.kpi.domain.entities.kpiEntitiesClient(this);
        }

        public datasource.kpiDataSourcesClient DataSources()
        {
            return new galnelio.kpi.domain.datasource.kpiDataSourcesClient(this);
        }

        public history.kpiHistoryClient History()
        {
            return new galnelio.kpi.domain.history.kpiHistoryClient(this);
        }

        public galnelio.kpi.domain.outofoffice.kpiOutOfOfficeClient OutOfOffice()
        {
            return new galnelio.kpi.domain.outofoffice.kpiOutOfOfficeClient(this);
        }

        public galnelio.kpi.domain.calendars.kpiCalendarsClient Calendars()
        {
            return new galnelio.kpi.domain.calendars.kpiCalendarsClient(this);
        }

        public galnelio.kpi.domain.currency.kpiCurrencyClient Currency()
        {
            return new galnelio.kpi.domain.currency.kpiCurrencyClient(this);
        }

        public galnelio.kpi.domain.discussion.kpiDiscussionClient Discussion()
        {
            return new galnelio.kpi.domain.discussion.kpiDiscussionClient(this);
        }

        public galnelio.kpi.domain.environmentcopy.kpiEnvironmentCopyClient EnvironmentCopy()
        {
            return new galnelio.kpi.domain.environmentcopy.kpiEnvironmentCopyClient(this);
        }

        public galnelio.kpi.domain.dynamic.kpiDynamicClient Dynamic()
        {
            return new galnelio.kpi.domain.dynamic.kpiDynamicClient(this);
        }

        /// <summary>
        /// Fills the placeholders used by this class's route templates from the context. domainKey
        /// is added on every call, while projectId is added only when present. With ProjectId 42
        /// the text "42" fills {projectId}; with no ProjectId, that placeholder gets no value from
        /// here.
        /// </summary>
        internal override void addDefaultRouteValues(kpiRoute route)
        {
            route.AddRouteValue("domainKey", this.Context.DomainKey);

            if (this.Context.ProjectId.HasValue)
                route.AddRouteValue("projectId", this.Context.ProjectId.ToString());
        }
    }
}
