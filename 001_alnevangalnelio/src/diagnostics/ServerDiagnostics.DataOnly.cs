/*
 * Gathers the diagnostics of one server call: query and persist timings, the operation name and
 * time, log lines, variable values, fill counts, iteration totals and cache hit and miss counts.
 * Every list and dictionary starts empty rather than null, so ServerDiagnosticsContext can add to
 * them without null checks.
 */
namespace alnevan.galnelio.diagnostics
{
    using System.Collections.Generic;

    public class ServerDiagnostics
    {
        public IList<ServerDiagnosticsEntry> QueryDurations { get; set; } = new List<ServerDiagnosticsEntry>();
        public IList<ServerDiagnosticsEntry> Persists { get; set; } = new List<ServerDiagnosticsEntry>();
        public string Operation { get; set; }
        public int? ServerTimeMilliseconds { get; set; }

        /// <summary>
        /// Log and VariableLog are capped by MaxLogEntries and MaxVariableEntries below, which
        /// ServerDiagnosticsContext checks before it adds.
        /// </summary>
        public IList<string> Log { get; set; } = new List<string>();
        public IList<KeyValuePair<string, string>> VariableLog { get; set; } = new List<KeyValuePair<string, string>>();

        // These might need to be on a per profile basis
        public int MaxLogEntries { get; set; } = 100;
        public int MaxVariableEntries { get; set; } = 1000;

        // Iterate and Fill Cost
        public Dictionary<string, int> FillCounts { get; set; } = new Dictionary<string, int>();
        /// <summary>
        /// Keyed by directive definition; each entry sums Count and Duration over all calls for
        /// that definition.
        /// </summary>
        public Dictionary<string, ServerDiagnosticsEntry> ItemsIterateCumulativeTotals { get; set; } = new Dictionary<string, ServerDiagnosticsEntry>();

        // Cache Stats
        public Dictionary<string, int> SynchronizedCacheHits { get; set; } = new Dictionary<string, int>();
        /// <summary>
        /// Keyed by cache key; ServerDiagnosticsContext fills these two only when cache diagnostics
        /// are on for an internal user.
        /// </summary>
        public Dictionary<string, int> SynchronizedCacheMisses { get; set; } = new Dictionary<string, int>();
    }
}
