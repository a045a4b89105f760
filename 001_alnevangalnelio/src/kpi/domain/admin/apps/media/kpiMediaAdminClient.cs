namespace alnevan.galnelio.kpi.domain.admin.apps.media {
    using alnevan.galnelio.app.media;
    using alnevan.galnelio.kpi;
    using System.Threading.Tasks;

    /// <summary>
    /// Response model for current media admin GET
    /// </summary>
    public class Current {

        /// <summary>
        /// The application media
        /// </summary>
        public Media Media {
            // This wrapper matches the response shape, which nests the media under a "Media"
            // property.
            get; set;
        }
    }

    /// <summary>
    /// 
    /// App media admin API.
    /// 
    /// </summary>
    public class kpiMediaAdminClient : kpiClient {

        /// <summary>
        /// Only an app client is accepted as the parent, because the media routes need {appName}.
        /// </summary>
        public kpiMediaAdminClient(kpiAppAdminClient kpiDomainClient) : base(kpiDomainClient) {
        }

        /// <summary>
        /// Gets the application media
        /// </summary>
        /// <returns></returns>
        public async Task<Current> Current() {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/apps/{appName}/media/current");
            return await CreateServiceCall(route).Get<Current>();
        }

        /// <summary>
        /// Inherits the application media
        /// </summary>
        /// <returns></returns>
        public async Task<Current> Inherit() {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/apps/{appName}/media/inherit");
            // Sent as a POST with no body. The media that is in effect afterwards is returned.
            return await CreateServiceCall(route).Post<Current>();
        }

        /// <summary>
        /// Overrides the application media
        /// </summary>
        /// <returns></returns>
        public async Task<Current> Override(Media media) {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/apps/{appName}/media/override");
            // The supplied media is posted, and the resulting current media is returned.
            return await CreateServiceCall(route).Post<Current, Media>(media);
        }
    }
}
