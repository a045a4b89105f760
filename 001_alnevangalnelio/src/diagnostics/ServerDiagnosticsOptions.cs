/*
 * Carries a service call's diagnostics switches in both directions. GetServerDiagnosticsOptions
 * reads them from incoming query parameters, and SetParameters writes them onto an outgoing
 * AsyncServiceCall along with a longer timeout. Both directions use the names in
 * QueryParameterNames. The filter and cache settings are read and written only when diagnostics
 * are enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.service;

namespace alnevan.galnelio.diagnostics
{
    public class ServerDiagnosticsOptions
    {
        /// <summary>
        /// Applied as the call timeout, in minutes, whenever diagnostics are enabled.
        /// </summary>
        public const int ServiceCallTimeoutInMinutes = 10;

        public static class QueryParameterNames
        {
            public const string DiagnosticsPrefix = "Diagnostics.";
            public const string DiagnosticsEnabled = "Diagnostics.Enabled";
            public const string IncludeCache = "Diagnostics.IncludeCache";
            public const string VariableNameFilter = "Diagnostics.VariableNameFilter";
        }

        /// <summary>
        /// Parses the given service call query parameters and returns the named server diagnostic query parameter settings
        /// </summary>
        /// <param name="queryParameters">The query parameters from a server call</param>
        /// <returns>The class that has set values obtained from the query parameters</returns>
        public static ServerDiagnosticsOptions GetServerDiagnosticsOptions(IEnumerable<KeyValuePair<string, string>> queryParameters)
        {
            ServerDiagnosticsOptions diagnosticsOptions = new ServerDiagnosticsOptions();

            // A null parameter list makes this null, so default options with everything off are
            // returned.
            var diagKeyValuePairs = queryParameters?.Where(o => o.Key.StartsWith(QueryParameterNames.DiagnosticsPrefix));

            if (diagKeyValuePairs != null)
            {
                // Diagnostics are enabled only when "Diagnostics.Enabled" parses as true;
                // bool.TryParse accepts "true" in any letter case, so "1" or "yes" leaves
                // everything off.
                if (diagKeyValuePairs.Any(o => o.Key == QueryParameterNames.DiagnosticsEnabled && bool.TryParse(o.Value, out bool value) && value == true))
                {
                    // Enabled
                    diagnosticsOptions.Enabled = true;

                    // Not Required
                    diagnosticsOptions.VariableNameFilter = diagKeyValuePairs.FirstOrDefault(o => o.Key == QueryParameterNames.VariableNameFilter).Value;
                    // A missing key makes FirstOrDefault return a default pair with a null Value,
                    // so VariableNameFilter stays null and IncludeCache stays false, because
                    // TryParse of null fails.
                    diagnosticsOptions.IncludeCache = bool.TryParse(diagKeyValuePairs.FirstOrDefault(o => o.Key == QueryParameterNames.IncludeCache).Value, out bool cacheValue) && cacheValue;
                }
            }
            return diagnosticsOptions;
        }

        public bool Enabled { get; set; }

        public bool IncludeCache { get; set; }

        public string VariableNameFilter { get; set; }

        public void SetParameters(AsyncServiceCall serviceCall)
        {
            if (Enabled)
            {
                // Disabled options add no parameters and leave the timeout unchanged.
                serviceCall.ServiceCallTimeOutInMinutes = ServiceCallTimeoutInMinutes;
                serviceCall.Query(QueryParameterNames.DiagnosticsEnabled, true);

                if (!string.IsNullOrEmpty(VariableNameFilter))
                {
                    // The filter is sent as given; ServerDiagnosticsContext later strips its
                    // spaces and splits it on commas.
                    serviceCall.Query(QueryParameterNames.VariableNameFilter, VariableNameFilter);
                }

                if (IncludeCache)
                {
                    serviceCall.Query(QueryParameterNames.IncludeCache, true);
                }
            }
        }
    }
}
