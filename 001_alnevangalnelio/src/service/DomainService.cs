using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Net.Sockets;
using System.Timers;

using alnevan.galnelio.common;
using alnevan.galnelio.session;
using alnevan.galnelio.net;

// A GALNELIO service using the DomainService format

namespace alnevan.galnelio.service
{
    /// <summary>
    /// Domain service request
    /// </summary>
    public class DomainService : ServiceBase, IDomainService, IPlatformService 
    {
        //
        // Member variables
        //
        private bool _urlRewritingEnabled = false;
        private KeyValuePair<string, string> _urlRewritePath;

        // 
        // Public Methods
        // 
        public DomainService(ServiceSettings serviceSettings)
            : base(serviceSettings)
        { }

        /// <summary>
        /// Construct the service uri
        /// </summary>
        private string createServiceUri(ApiServiceRequest serviceRequest)
        {
            // ServiceVersion 1 or lower posts to the .svc path on CurrentDomainUri. Later versions
            // post to domain/execute with cluster and domain key in the query, inserted unescaped.
            string serviceUri = serviceRequest.Settings.Session.Session.ServiceVersion <= 1 ?
                serviceRequest.Settings.Session.CurrentDomainUri + "/DomainRestService.svc/exec" : string.Format("{0}/domain/execute?cluster={1}&domainKey={2}",
                    serviceRequest.Settings.Session.CurrentServiceUri,
                    serviceRequest.Settings.Session.CurrentCluster,
                    serviceRequest.Settings.Session.CurrentDomainKey);

            if (!_urlRewritingEnabled)
            {
                return serviceUri;
            }

            // Replaces every occurrence of the original text in the full url.
            return serviceUri.Replace(_urlRewritePath.Key, _urlRewritePath.Value);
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
        /// Executes request to the Alnevan domain for this request in a new thread
        /// </summary>
        /// <param name="serviceRequest"></param>
        /// <param name="serviceResultHandler"></param>
        public void ExecuteRequest(ApiServiceRequest serviceRequest, ApiServiceResultHandler serviceResultHandler)
        {
            PlatformService.onBeginPlatformServiceRequest(serviceRequest);

            var requestStartTime = DateTime.UtcNow;

            // Form data
            System.Collections.Generic.Dictionary<string, string> formData = new System.Collections.Generic.Dictionary<string, string>();
            // Each key is added once, so Add never meets a duplicate within one request.
            formData.Add("DomainKey", serviceRequest.Settings.Session.CurrentDomainKey);
            // Only version 1 and below send the session token as a form field.
            if (serviceRequest.Settings.Session.Session.ServiceVersion <= 1)
            {
                formData.Add("SessionToken", serviceRequest.Settings.Session.CurrentSessionToken);
            }

            if (serviceRequest.Settings.Session.DomainProfile != null)
            {
                // Sent only when a domain profile is set.
                formData.Add("DomainProfileKey", serviceRequest.Settings.Session.DomainProfile.Key.ToString());
            }

            // Override the shared id if it exists
            if (!string.IsNullOrEmpty(serviceRequest.Settings.Session.DomainShareId))
            {
                // Sent only when the share id is not null or empty.
                formData.Add("DomainShareId", serviceRequest.Settings.Session.DomainShareId);
            }

            // Form data
            formData.Add("RequestXml", serviceRequest.ToXml(true));

            // The service uri
            string serviceUri = createServiceUri(serviceRequest);

            // Request the data
            executeRequestAsync(serviceRequest, serviceUri, formData, serviceRequest.HttpHeaders, serviceResultHandler);
        }
    }
} // service
