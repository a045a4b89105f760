/*
 * Builds gateway services through the static CreateHandler delegate. By default it makes a
 * GatewayService and, if rewriting was enabled here, hands it the stored original and replacement
 * URL texts. Services already built keep whatever rewrite they received when they were created.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
    public class GatewayServiceFactory
    {
        private static bool _urlRewritingEnabled = false;
        private static KeyValuePair<string, string> _urlRewritePath = new KeyValuePair<string, string>();

        /// <summary>
        /// Create calls whichever delegate is current, so assigning a new one skips create and its
        /// rewrite step.
        /// </summary>
        public static Func<ServiceSettings, IGatewayService> CreateHandler { get; set; }

        static GatewayServiceFactory()
        {
            CreateHandler = create;
        }

        private GatewayServiceFactory()
        { }

        /// <summary>
        /// Enables URL rewriting to the client
        /// </summary>
        /// <param name="originalUrl">Original url to replace in the generated url</param>
        /// <param name="rewriteUrl">Rewrite url to the client</param>
        public static void EnableUrlRewriting(string originalUrl, string rewriteUrl)
        {
            _urlRewritingEnabled = true;
            _urlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
        }

        public static IGatewayService Create(ServiceSettings serviceSettings)
        {
            return GatewayServiceFactory.CreateHandler(serviceSettings);
        }

        private static IGatewayService create(ServiceSettings serviceSettings)
        {
            var gatewayService = new GatewayService(serviceSettings);
            // With rewriting off, the service keeps its own default of no rewrite.
            if (_urlRewritingEnabled)
            {
                gatewayService.EnableUrlRewriting(_urlRewritePath.Key, _urlRewritePath.Value);
            }

            return gatewayService;
        }
    }
} // service
