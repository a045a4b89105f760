using System.Collections.Generic;

namespace alnevan.galnelio.kpi
{
    /// <summary>
    /// Represent a service endpoint for a KPI service call. 
    /// </summary>
    public class kpiEndpoint
    {
        /// <summary>
        /// Gets the service endpoint.
        /// </summary>
        /// <value>
        /// The service endpoint.
        /// </value>
        public string Service { get; protected set; }

        /// <summary>
        /// Gets the service route.
        /// </summary>
        /// <value>
        /// The route of the service end point.
        /// </value>
        public string Route { get; protected set; }

        /// <summary>
        /// Gets the headers.
        /// </summary>
        public Dictionary<string, string> Headers { get; protected set; }

        /// <summary>
        /// Gets the service end point url by combining Service Path and Url.
        /// </summary>
        public string Url
        {
            // Joined with a single slash, so a trailing slash on Service or a leading slash on
            // Route gives "//".
            get { return Service + "/" + Route; }
        }

        public kpiEndpoint(string service, string route, Dictionary<string, string> headers)
        {
            Service = service;
            Route = route;
            Headers = headers;
        }

        /// <summary>
        /// Header names are the same as the constant names, for example Authorization is
        /// "Authorization".
        /// </summary>
        public static class HeaderNames
        {
            public const string Authorization = nameof(Authorization);
            public const string DomainShareId = nameof(DomainShareId);
            public const string DomainProfileKey = nameof(DomainProfileKey);
            public const string DomainPartitionId = nameof(DomainPartitionId);
            public const string PartitionId = nameof(PartitionId);
            public const string AppName = nameof(AppName);
        }
    }
}
