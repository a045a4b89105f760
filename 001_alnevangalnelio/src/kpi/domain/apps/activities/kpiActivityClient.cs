/*
 * Runs one named activity of an app, uploads files to it and builds its run URL. Each method
 * builds a route from a template through CreateDefaultRoute and fills {activityName} from Name
 * where the template has that placeholder. It then sends the route through CreateServiceCall. In
 * Post, the first type argument is the reply type and the second is the body type. A run object
 * serves as both request and reply.
 */
namespace alnevan.galnelio.kpi.domain.apps.activities
{
    using System.Threading.Tasks;
    using alnevan.galnelio.hub.entity;
    using alnevan.galnelio.hub.query;
    using alnevan.galnelio.kpi.domain.apps;

    public class kpiActivityClient : kpiClient
    {

        public string Name { get; protected set; }

        public kpiActivityClient(kpiActivitiesClient activities, string name) : base(activities)
        {
            Name = name;
        }

        /// <summary>
        /// Posts to the app-level activities/run route, which has no {activityName}, so Name is not
        /// sent and only the run body identifies what to run.
        /// </summary>
        public async Task<run?> RunAdhoc(run run)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/run");
            return await CreateServiceCall(route).Post<run, run>(run);
        }

        public async Task<run?> Run(run run)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/{activityName}/run");
            route.AddRouteValue("activityName", Name);
            return await CreateServiceCall(route).Post<run, run>(run);
        }

        /// <summary>
        /// Uses the same route as Run(run) but issues a GET with no body and returns the server's
        /// run object.
        /// </summary>
        public async Task<run?> Run()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/{activityName}/run");
            route.AddRouteValue("activityName", Name);
            return await CreateServiceCall(route).Get<run>();
        }

        /// <summary>
        /// Sends the raw file bytes as the POST body with fileName in the route, and reads back the
        /// stored name and batch id.
        /// </summary>
        public async Task<runActivityFile?> AddFile(string fileName, byte[] fileData)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/{activityName}/file/add/{fileName=fileName}");
            route.AddRouteValue("activityName", Name);
            route.AddRouteValue("fileName", fileName);
            return await CreateServiceCall(route).Post<runActivityFile, byte[]>(fileData);
        }

        /// <summary>
        /// Builds the same route as Run and returns only its URL text; no request is sent.
        /// </summary>
        public string CreateUrl()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/{activityName}/run");
            route.AddRouteValue("activityName", Name);
            return CreateServiceCall(route).CreateUrl();
        }
    }
}
