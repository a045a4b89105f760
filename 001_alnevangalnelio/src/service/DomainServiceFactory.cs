/*
 * Creates domain services through a replaceable static CreateHandler delegate. Its default builds
 * a DomainService and copies in the factory's rewrite pair if rewriting was enabled. The pair is
 * copied when a service is created, so enabling rewriting later leaves existing services
 * unchanged.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
    public class DomainServiceFactory
    {
        private static bool _urlRewritingEnabled = false;
        private static KeyValuePair<string, string> _urlRewritePath = new KeyValuePair<string, string>();

        /// <summary>
        /// Assigning this replaces the default create method, and with it the step that copies the
        /// rewrite.
        /// </summary>
        public static Func<ServiceSettings, IDomainService> CreateHandler { get; set; }

        static DomainServiceFactory()
        {
            CreateHandler = create;
        }

        private DomainServiceFactory()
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

        public static IDomainService Create(ServiceSettings serviceSettings)
        {
            return DomainServiceFactory.CreateHandler(serviceSettings);
        }

        private static IDomainService create(ServiceSettings serviceSettings)
        {
            var domainService = new DomainService(serviceSettings);
            // Only the pair stored by the most recent EnableUrlRewriting call is applied.
            if (_urlRewritingEnabled)
            {
                domainService.EnableUrlRewriting(_urlRewritePath.Key, _urlRewritePath.Value);
            }

            return domainService;
        }
    }
} // service
