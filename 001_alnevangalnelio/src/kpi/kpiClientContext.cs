/*
 * Builds the connection context for a KPI service: the base URL, the session token and the domain
 * identifiers that kpiClient turns into endpoint headers. Instances come only from the static
 * factories, which differ in how they pick the domain and its service URL. The account factories
 * use the personal or contact domain, CreateForSession follows the session instance's current
 * domain, and CreateForDomain takes an explicit domain key. The session and domain factories fall
 * back to hosted-domain endpoints, including the first key of a domain share, and throw
 * HostException when no URL is found.
 */
using alnevan.galnelio.diagnostics;
using alnevan.galnelio.session;
using System;
using System.Linq;

namespace alnevan.galnelio.kpi
{
    /// <summary>
    /// Provide necessary contextual information for communication with a given KPIService.
    /// </summary>
    public class kpiClientContext
    {
        /// <summary>
        /// Base service address; kpiClient.CreateEndpoint pairs it with the route URL.
        /// </summary>
        public string ServiceUrl { get; set; }

        /// <summary>
        /// Gets or sets the session token.
        /// </summary>
        /// <value>
        /// The session token.
        /// </value>
        public string SessionToken { get; set; }

        /// <summary>
        /// Gets or sets the domain share identifier.
        /// </summary>
        /// <value>
        /// The domain share identifier.
        /// </value>
        public string DomainShareId { get; set; }

        /// <summary>
        /// Gets or sets the domain profile key.
        /// </summary>
        /// <value>
        /// The domain profile key.
        /// </value>
        public string DomainProfileKey { get; set; }

        /// <summary>
        /// Gets or sets the domain key.
        /// </summary>
        public string DomainKey { get; set; }

        /// <summary>
        /// Gets or sets the domain project identifier.
        /// </summary>
        public long? ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the domain Partition identifier.
        /// </summary>
        /// <value>
        /// The domain Partition identifier.
        /// </value>
        public long? PartitionId { get; set; }

        /// <summary>
        /// Sent as the AppName header only when non-empty; none of the factories here sets it.
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// Forwarded to each service call created through kpiClient.CreateServiceCall; none of the
        /// factories here sets it.
        /// </summary>
        public ServerDiagnosticsOptions ServerDiagnosticsOptions { get; set; }

        private kpiClientContext() //to avoid direct initialization
        {
        }

        /// <summary>
        /// Uses the personal domain, else the contact domain, and takes its ServiceUri as is; the
        /// share, profile and project values stay unset.
        /// </summary>
        public static kpiClientContext CreateForAccount(Session session)
        {
            var domain = session.PersonalDomain ?? session.ContactDomain;

            if (domain == null)
                throw new HostException("Personal domain invalid");

            var serviceUri = domain.ServiceUri;

            return new kpiClientContext
            {
                ServiceUrl = serviceUri,
                DomainKey = domain.Key,
                SessionToken = session.SessionToken
            };
        }

        /// <summary>
        /// Picks the domain the same way as the Session overload, but the URL comes from the
        /// session instance's GetDomainServiceUri, and a domain share id can be attached.
        /// </summary>
        public static kpiClientContext CreateForAccount(SessionInstance sessionInstance, string domainShareId = null)
        {
            var session = sessionInstance.Session;
            var domain = session.PersonalDomain ?? session.ContactDomain;

            if (domain == null)
            {
                throw new HostException("Personal domain invalid");
            }

            string serviceUri = sessionInstance.GetDomainServiceUri(domain);

            return new kpiClientContext
            {
                ServiceUrl = serviceUri,
                DomainKey = domain.Key,
                SessionToken = session.SessionToken,
                DomainShareId = domainShareId
            };
        }

        /// <summary>
        /// Returns an empty context with every property unset, for callers that fill in the fields
        /// themselves.
        /// </summary>
        public static kpiClientContext Create()
        {
            return new kpiClientContext();
        }

        public static kpiClientContext CreateForSession(SessionInstance sessionInstance)
        {
            // The current domain is the personal domain when the keys match, otherwise the first
            // company domain with that key, or null when none matches.
            var domain = sessionInstance.CurrentDomainKey == sessionInstance.PersonalDomainKey
                ? sessionInstance.Session.PersonalDomain
                : sessionInstance.Session.CompanyDomains.FirstOrDefault(d => d.Key == sessionInstance.CurrentDomainKey);

            // URL order of choice: a non-null CurrentServiceUri, then the domain's ServiceUri,
            // then the hosted endpoint for the current key, then the hosted endpoint for the
            // share's first key.
            var @override = sessionInstance.CurrentServiceUri ?? domain?.ServiceUri;

            var hostedDomainKey = sessionInstance.CurrentDomainKey;
            var serviceUrl = @override;
            if (string.IsNullOrEmpty(serviceUrl))
            {
                serviceUrl = sessionInstance.Session.GetHostedDomainEndpointUri(sessionInstance.CurrentDomainKey, "Service");
            }

            // This is to support hosted domains in a domain share.
            if (string.IsNullOrEmpty(serviceUrl) && !String.IsNullOrEmpty(sessionInstance.DomainShareId))
            {
                // The share id is split on '|' and its first part is used; for "A|B" the context's
                // DomainKey becomes "A", not the current domain key.
                hostedDomainKey = sessionInstance.DomainShareId.Split('|').FirstOrDefault();
                serviceUrl = sessionInstance.Session.GetHostedDomainEndpointUri(hostedDomainKey, "Service");
            }

            if (string.IsNullOrEmpty(serviceUrl))
                throw new HostException("Domain Key '" + sessionInstance.CurrentDomainKey + "' invalid");

            // Uses the instance's current session token rather than the session's own token, and
            // the domain profile key as text only when a profile is set.
            return create(
                domainKey: hostedDomainKey,
                domainServiceUri: serviceUrl,
                sessionToken: sessionInstance.CurrentSessionToken,
                domainShareId: sessionInstance.DomainShareId,
                domainProfileKey: sessionInstance.DomainProfile?.Key.ToString());
        }

        public static kpiClientContext CreateForDomain(SessionInstance sessionInstance, string domainKey,
            string domainShareId, string domainProfileKey)
        {
            var session = sessionInstance.Session;

            var override_ = sessionInstance.ServiceUriOverride;

            // Only a null override triggers this lookup: "Community" selects the community domain,
            // and any other key selects the first company domain with that key. An empty override
            // skips the lookup but still reaches the hosted-endpoint check below.
            if (override_ == null)
            {
                override_ = domainKey == "Community"
                    ? session.CommunityDomain?.ServiceUri
                    : session.CompanyDomains.FirstOrDefault(d => d.Key == domainKey)?.ServiceUri;
            }

            var serviceUrl = override_;

            if (string.IsNullOrEmpty(serviceUrl))
            {
                serviceUrl = session.GetHostedDomainEndpointUri(domainKey, "Service");
            }

            // This is to support hosted domains in a domain share.
            if (string.IsNullOrEmpty(serviceUrl) && !String.IsNullOrEmpty(domainShareId))
            {
                // Unlike in CreateForSession, the share's first key only supplies the URL; the
                // context keeps the requested domainKey.
                var hostedDomainKey = domainShareId.Split('|').FirstOrDefault();
                serviceUrl = session.GetHostedDomainEndpointUri(hostedDomainKey, "Service");
            }            
            
            if (string.IsNullOrEmpty(serviceUrl))
                throw new HostException("Domain Key '" + domainKey + "' invalid");

            // The token comes from the session itself, not from the instance's current token.
            return create(domainKey: domainKey, domainServiceUri: serviceUrl, sessionToken: session.SessionToken,
                domainShareId: domainShareId, domainProfileKey: domainProfileKey);
        }

        /// <summary>
        /// Shared builder for the session and domain factories; ProjectId, PartitionId, AppName and
        /// the diagnostics options stay unset.
        /// </summary>
        private static kpiClientContext create(string domainKey, string domainServiceUri, string sessionToken,
            string domainShareId, string domainProfileKey)
        {
            return new kpiClientContext
            {
                ServiceUrl = domainServiceUri,
                DomainKey = domainKey,
                SessionToken = sessionToken,
                DomainShareId = domainShareId,
                DomainProfileKey = domainProfileKey
            };
        }

        public static kpiClientContext CreateForDomainProject(SessionInstance sessionInstance, string domainKey,
            string domainShareId, string domainProfileKey, long projectId)
        {
            var context = CreateForDomain(sessionInstance, domainKey, domainShareId, domainProfileKey);

            // Setting ProjectId makes CreateEndpoint send it in the DomainPartitionId header.
            context.ProjectId = projectId;

            return context;
        }
    }
}
