using System;
using System.Collections.Generic;

using alnevan.galnelio.common;
using alnevan.galnelio.service.save;

namespace alnevan.galnelio.service
{
    /// <summary>
    /// Gateway service request
    /// </summary>
    public class GatewayService : ServiceBase, IGatewayService, IPlatformService
    {
        //
        // Member variables
        //
        private bool _urlRewritingEnabled = false;
        private KeyValuePair<string, string> _urlRewritePath;

        // 
        // Public Methods
        // 
        public GatewayService(ServiceSettings serviceSettings)
            : base(serviceSettings)
        { }

        /// <summary>
        /// Construct the service uri
        /// </summary>
        private string createServiceUri(ServiceRequest serviceRequest)
        {
            // Legacy mode uses CurrentGatewayUri, while the current path uses the session's
            // GatewayServiceUri. The two hosts come from different sources.
            string serviceUri = String.Empty;
            if (this.ServiceSettings.UseLegacyServices)
            {
                serviceUri = serviceRequest.Settings.Session.CurrentGatewayUri + "/GatewayRestService.svc/exec";
            }
            else
            {
                serviceUri = serviceRequest.Settings.Session.Session.GatewayServiceUri + "/gateway/execute";
            }

            if (_urlRewritingEnabled)
            {
                // Replaces every occurrence of the original text in the full url. An empty
                // original string throws ArgumentException.
                return serviceUri.Replace(_urlRewritePath.Key, _urlRewritePath.Value);
            }

            return serviceUri;
        }


        /// <summary>
        /// Enables URL rewriting for all services
        /// </summary>
        /// <param name="originalUrl">the original url string to replace</param>
        /// <param name="rewriteUrl">the rewrite url string</param>
        public void EnableUrlRewriting(string originalUrl, string rewriteUrl)
        {
            _urlRewritingEnabled = true;
            _urlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
        }

        /// <summary>
        /// Executes request to the Alnevan server for this request in a new thread
        /// </summary>
        /// <param name="serviceRequest"></param>
        /// <param name="serviceResultHandler"></param>
        public void ExecuteRequest(ApiServiceRequest serviceRequest, ApiServiceResultHandler serviceResultHandler)
        {
            // Notifies before the form is built, so it sees the request before any XML is
            // produced.
            PlatformService.onBeginPlatformServiceRequest(serviceRequest);

            // Form Data
            System.Collections.Generic.Dictionary<string, string> formData = new System.Collections.Generic.Dictionary<string,string>();
            // Unlike DomainService, the session token is always sent as a form field, whatever the
            // service version.
            formData.Add("SessionToken", serviceRequest.Settings.Session.CurrentSessionToken);
            formData.Add("RequestXml", serviceRequest.ToXml(true));

            // The service uri
            string serviceUri = createServiceUri(serviceRequest);

            // Request the data
            executeRequestAsync(serviceRequest, serviceUri, formData, serviceRequest.HttpHeaders, serviceResultHandler);
        }
    }
} // service
