/*
 * Base for service clients arranged as a parent chain. Each client takes its context from the
 * nearest client, itself or an ancestor, that provides one, and each route collects default values
 * from every client on the way up. CreateServiceCall builds an endpoint from a route plus that
 * context, then wraps it with a timeout and diagnostics options. CreateEndpoint turns the context
 * fields into request headers.
 */
using alnevan.galnelio.session;
using System.Collections.Generic;

namespace alnevan.galnelio.kpi
{
    /// <summary>
    /// Base class for all clients.
    /// </summary>
    public abstract class kpiClient
    {
        private kpiClient _parent;

        /// <summary>
        /// Walks up from this client through its parents until one implements
        /// kpiIClientContextProvider; some client on the chain must implement it, and the walk
        /// repeats on every access.
        /// </summary>
        internal kpiClientContext Context
        {
            get
            {
                kpiClient client = this;
                while (!(client is kpiIClientContextProvider))
                {
                    client = client._parent;
                }
                return ((kpiIClientContextProvider)client).Context;
            }
        }

        public kpiClient(kpiClient parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Asks this client first, then each ancestor, to add default route values; route values
        /// are assigned by key, so an ancestor's value replaces a child's value for the same key.
        /// </summary>
        internal kpiRoute CreateDefaultRoute(string baseUrl)
        {
            var route = new kpiRoute(baseUrl);

            for (kpiClient client = this; client != null; client = client._parent)
            {
                client.addDefaultRouteValues(route);
            }

            return route;
        }

        internal virtual void addDefaultRouteValues(kpiRoute route)
        {
        }

        /// <summary>
        /// The timeout defaults to 5 minutes; the diagnostics options come from the same context
        /// that supplies the endpoint headers.
        /// </summary>
        internal kpiServiceCall CreateServiceCall(kpiRoute route, int serviceCallTimeOutInMinutes = 5)
        {
            var serviceCall = new kpiServiceCall(CreateEndpoint(route), serviceCallTimeOutInMinutes);
            serviceCall.SetDiagnosticsOptions(Context?.ServerDiagnosticsOptions);

            return serviceCall;
        }

        public kpiEndpoint CreateEndpoint(kpiRoute route)
        {
            string serviceUrl = Context.ServiceUrl;
            var headers = new Dictionary<string, string>();

            // A header is added only for a value that is set; the token is sent as "Session
            // <token>".
            if (!string.IsNullOrEmpty(Context.SessionToken))
            {
                headers.Add(kpiEndpoint.HeaderNames.Authorization, $"Session {Context.SessionToken}");
            }

            if (!string.IsNullOrEmpty(Context.DomainShareId))
            {
                headers.Add(kpiEndpoint.HeaderNames.DomainShareId, Context.DomainShareId ?? "");
            }

            if (!string.IsNullOrEmpty(Context.AppName))
            {
                headers.Add(kpiEndpoint.HeaderNames.AppName, Context.AppName ?? "");
            }

            // Only null is checked here, so an empty profile key is still sent.
            if (Context.DomainProfileKey != null)
            {
                headers.Add(kpiEndpoint.HeaderNames.DomainProfileKey, Context.DomainProfileKey);
            }

            // ProjectId is sent under the DomainPartitionId header, while PartitionId has its own
            // header; a ProjectId of 42 sends DomainPartitionId: 42.
            if (Context.ProjectId.HasValue)
            {
                headers.Add(kpiEndpoint.HeaderNames.DomainPartitionId, string.Format($"{Context.ProjectId}"));
            }

            if (Context.PartitionId != null)
            {
                headers.Add(kpiEndpoint.HeaderNames.PartitionId, System.String.Format($"{Context.PartitionId.Value}"));
            }

            return new kpiEndpoint(serviceUrl, route.ToRouteUrl(), headers);
        }
    }
}
