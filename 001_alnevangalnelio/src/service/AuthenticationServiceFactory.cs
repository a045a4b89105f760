/*
 * Creates authentication services through a replaceable static CreateHandler delegate. By default
 * it builds an AuthenticationService and copies in any URL rewrite stored here. The rewrite pair
 * is copied at creation, so EnableUrlRewriting affects only services created after the call.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
    public class AuthenticationServiceFactory
    {
        private static bool _urlRewritingEnabled = false;
        private static KeyValuePair<string, string> _urlRewritePath = new KeyValuePair<string, string>();

        /// <summary>
        /// Assigning another delegate replaces create, and the stored rewrite is then applied only
        /// if the new delegate applies it.
        /// </summary>
        public static Func<string, ServiceSettings, IAuthenticationService> CreateHandler { get; set; }

        static AuthenticationServiceFactory()
        {
            CreateHandler = create;
        }

        /// <summary>
        /// The private constructor means the class is used only through its static members.
        /// </summary>
        private AuthenticationServiceFactory()
        { }

        /// <summary>
        /// Enables URL rewriting to the client
        /// </summary>
        /// <param name="originalUrl">Original url to replace in the generated url</param>
        /// <param name="rewriteUrl">Rewrite url to the client</param>
        public static void EnableUrlRewriting(string originalUrl, string rewriteUrl)
        {
            // Each call replaces the single stored pair.
            _urlRewritingEnabled = true;
            _urlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
        }

        public static IAuthenticationService Create(string authServer, ServiceSettings serviceSettings)
        {
            return AuthenticationServiceFactory.CreateHandler(authServer, serviceSettings);
        }

        private static IAuthenticationService create(string authServer, ServiceSettings serviceSettings)
        {
            var authenticationService = new AuthenticationService(authServer, serviceSettings);
            if (_urlRewritingEnabled)
            {
                authenticationService.EnableUrlRewriting(_urlRewritePath.Key, _urlRewritePath.Value);
            }

            return authenticationService;
        }
    }
} // service
