using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Net.Sockets;
using System.Timers;

using alnevan.galnelio.common;
using alnevan.galnelio.net;

// A GALNELIO service using the DomainService format

namespace alnevan.galnelio.service
{
    /// <summary>
    /// Authentication service request
    /// </summary>
    public class AuthenticationService : ServiceBase, IAuthenticationService, IPlatformService
    {
        //
        // Member variables
        //
        private bool _urlRewritingEnabled = false;
        /// <summary>
        /// Read only while the flag is set. It stays default until EnableUrlRewriting is called.
        /// </summary>
        private KeyValuePair<string, string> _urlRewritePath;

        //
        // Public Properties
        // 
        public string ServerUrl { get; protected set; }

        // 
        // Public Methods
        // 

        public AuthenticationService(string serverUrl, ServiceSettings serviceSettings)
            : base(serviceSettings)
        {
            // Removes one trailing slash so the "/..." paths below do not produce "//". Only one
            // is removed, and a null url throws here.
            if (serverUrl.EndsWith("/"))
            {
                serverUrl = serverUrl.Substring(0, serverUrl.Length - 1);
            }

            ServerUrl = serverUrl; 
        }

        /// <summary>
        /// Constructs the service url from the server and the service settings
        /// </summary>
        private string createExecuteUrl()
        {
            string serviceUri = String.Empty;
            if (this.ServiceSettings.UseLegacyServices)
            {
                serviceUri = ServerUrl + "/AuthenticationRestService.svc/exec";
            }
            else
            {
                serviceUri = ServerUrl + "/authentication/execute";
            }

            if (_urlRewritingEnabled)
            {
                // Replace swaps every occurrence of the original text anywhere in the url, not
                // just a prefix. An empty original string throws ArgumentException.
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
        /// Executes request to the Alnevan domain for this request in a new thread
        /// </summary>
        /// <param name="serviceRequest"></param>
        /// <param name="serviceResultHandler"></param>
        public void ExecuteRequest(ApiServiceRequest serviceRequest, ApiServiceResultHandler serviceResultHandler)
        {
            // Runs before the form is built, so it sees the request before any XML is produced.
            PlatformService.onBeginPlatformServiceRequest(serviceRequest);

            // Form data
            System.Collections.Generic.Dictionary<string, string> formData = new System.Collections.Generic.Dictionary<string, string>();
            // Only the request XML is posted here. No session token or domain fields are sent as
            // form fields.
            formData.Add("RequestXml", serviceRequest.ToXml(true));

            // The service uri
            string serviceUri = createExecuteUrl();

            // Request the data
            executeRequestAsync(serviceRequest, serviceUri, formData, serviceRequest.HttpHeaders, serviceResultHandler);
        }
    }
} // service
