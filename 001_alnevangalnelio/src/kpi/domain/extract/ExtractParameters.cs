/*
 * Carries the options for running an extract: output format, an optional time range, the clients
 * and the linked-domains flag.
 */
using System;
using alnevan.galnelio.kpi.domain.admin.clients;

namespace alnevan.galnelio.kpi.domain.extract
{
    public class ExtractParameters
    {
        public ExtractOutputFormat OutputFormat { get; set; }
        public DateTime? DataTimeRangeStart { get; set; }
        public DateTime? DataTimeRangeEnd { get; set; }
        public ClientInfo[] Clients { get; set; }
        public bool IncludeLinkedDomains { get; set; }

        public ExtractParameters()
        {
        }

        /// <summary>
        /// Copies each property from source, which must not be null. Clients gets the same array
        /// reference, so a change to its elements shows in both objects.
        /// </summary>
        public ExtractParameters(ExtractParameters source)
        {
            OutputFormat = source.OutputFormat;
            DataTimeRangeStart = source.DataTimeRangeStart;
            DataTimeRangeEnd = source.DataTimeRangeEnd;
            Clients = source.Clients;
            IncludeLinkedDomains = source.IncludeLinkedDomains;
        }
    }
}
