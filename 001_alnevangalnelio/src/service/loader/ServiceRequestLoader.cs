/*
 * Converts an ApiServiceRequest to and from XML by handing its Executes, Saves and Gets lists to
 * one static loader each, built once in the static constructor. Reading appends the loaded items
 * to the request's existing lists, one container element at a time, and only for containers that
 * are present. Writing emits a container only for a list that is non-null and has items.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.service.@get.loader;
using alnevan.galnelio.service.execute.loader;
using alnevan.galnelio.service.save.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service.loader
{
    public class ServiceRequestLoader : LoaderBase<ApiServiceRequest>
    {
        private static ExecuteRequestLoader _executeRequestLoader;
        private static SaveRequestLoader _saveRequestLoader;
        private static GetRequestLoader _getRequestLoader;

        /// <summary>
        /// The save and get loaders are created here with a null session, and every
        /// ServiceRequestLoader uses these same instances.
        /// </summary>
        static ServiceRequestLoader()
        {
            _executeRequestLoader = new ExecuteRequestLoader();
            _saveRequestLoader = new SaveRequestLoader(null);
            _getRequestLoader = new GetRequestLoader(null);
        }

        public ServiceRequestLoader() 
            : base("Request", "Requests")
        {
        }

        protected override void createFromXml(XElement serviceRequestXml, ApiServiceRequest serviceRequest)
        {
            var executesXml = serviceRequestXml.Element("Executes");
            if (executesXml != null)
            {
                // The lists are not created here, so the request has to come with Executes, Saves
                // and Gets already initialized.
                serviceRequest.Executes.AddRange(_executeRequestLoader.CreateListFromXml(executesXml));
            }

            var savesXml = serviceRequestXml.Element("Saves");
            if (savesXml != null)
            {
                serviceRequest.Saves.AddRange(_saveRequestLoader.CreateListFromXml(savesXml));
            }

            var getsXml = serviceRequestXml.Element("Gets");
            if (getsXml != null)
            {
                serviceRequest.Gets.AddRange(_getRequestLoader.CreateListFromXml(getsXml));
            }
        }

        protected override void createXml(ApiServiceRequest serviceRequest, XElement serviceRequestXml)
        {
            // Containers are written in the order Executes, Saves, Gets. Reading looks each one up
            // by name, so their order does not matter there.
            if (serviceRequest.Executes != null && serviceRequest.Executes.Any())
            {
                serviceRequestXml.Add(_executeRequestLoader.CreateListXml(serviceRequest.Executes, "Executes"));
            }

            if (serviceRequest.Saves != null && serviceRequest.Saves.Any())
            {
                serviceRequestXml.Add(_saveRequestLoader.CreateListXml(serviceRequest.Saves, "Saves"));
            }

            if (serviceRequest.Gets != null && serviceRequest.Gets.Any())
            {
                serviceRequestXml.Add(_getRequestLoader.CreateListXml(serviceRequest.Gets, "Gets"));
            }
        }

    }

}
