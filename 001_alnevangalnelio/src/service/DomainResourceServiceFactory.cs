/*
 * Creates domain resource services through a replaceable static delegate, and holds a process-wide
 * URL rewrite. DomainResourceService applies that rewrite to its base URL through
 * ResolveDomainResourceUrl. The rewrite is read on each URL build rather than copied into a
 * service, so enabling it also affects services that already exist.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
    public class DomainResourceServiceFactory
    {
        public static bool UrlRewritingEnabled { get; protected set; } = false;
        public static KeyValuePair<string, string> UrlRewritePath { get; protected set; }

        public static Func<ServiceSettings, IDomainResourceService> CreateResourceServiceHandler { get; set; }
        static DomainResourceServiceFactory()
        {
            CreateResourceServiceHandler = createResourceService;
        }

        private DomainResourceServiceFactory()
        { }

        /// <summary>
        /// Enables URL rewriting to the client
        /// </summary>
        /// <param name="originalUrl">Original url to replace in the generated url</param>
        /// <param name="rewriteUrl">Rewrite url to the client</param>
        public static void EnableUrlRewriting(string originalUrl, string rewriteUrl)
        {
            UrlRewritingEnabled = true;
            UrlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
        }

        /// <summary>
        /// Replaces every occurrence of the stored original text; for example, rewriting old to new
        /// turns old/x/old into new/x/new, and with rewriting off the URL is returned unchanged.
        /// </summary>
        public static string ResolveDomainResourceUrl(string url)
        {
            if (!UrlRewritingEnabled)
            {
                return url;
            }

            return url.Replace(UrlRewritePath.Key, UrlRewritePath.Value);
        }

        public static IDomainResourceService CreateResourceService(ServiceSettings serviceSettings)
        {
            // Whichever delegate is currently assigned decides the concrete service type.
            return CreateResourceServiceHandler.Invoke(serviceSettings);
        }

        private static IDomainResourceService createResourceService(ServiceSettings serviceSettings)
        {
            return new DomainResourceService(serviceSettings);
        }
    }
} // service
