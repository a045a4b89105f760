/*
 * Gathers per-operation server diagnostics and renders them as a plain-text report in AsString.
 * These diagnostics are timings, query and persist durations, cache hit and miss counts, fill
 * counts, log lines and variable values. Callers fill the public lists and dictionaries directly.
 * The cache dictionaries are created on first read, and Any checks their backing fields so that
 * asking whether data exists allocates nothing. MaxLogEntries and MaxVariableEntries are read only
 * by AsString, which uses them to add a truncation note; nothing in this class trims the lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.data;

using Newtonsoft.Json;


namespace alnevan.galnelio.diagnostics {
	public class ServerDiagnostics {

		public const int DefaultMaxVariableEntries = 1000;
		public const int DefaultMaxLogEntries = 1000;
		
		public string Operation {get; set;}
		public int? ServerTimeMilliseconds {get; set;}
		public int? ServiceCallTimeInMilliseconds {get; set;}
		/// <summary>
		/// Derived from the two timings. With a 250 ms service call and 180 ms of server time it
		/// gives 70. It is null if either timing is missing.
		/// </summary>
		public int? NetworkTimeInMilliseconds => (ServiceCallTimeInMilliseconds == null || ServerTimeMilliseconds == null)
			? null
			: (ServiceCallTimeInMilliseconds - ServerTimeMilliseconds);
		/// <summary>
		/// Left null until first read through the public properties, so Any can tell that no cache
		/// data exists without creating the dictionaries.
		/// </summary>
		private Dictionary<string, int>? _synchronizedCacheHits;
		private Dictionary<string, int>? _synchronizedCacheMisses;

		public ServerDiagnostics()
		{
			QueryDurations = new List<ServerDiagnosticsEntry>();
			Persists = new List<ServerDiagnosticsEntry>();
			ItemsIterateCumulativeTotals = new Dictionary<string, ServerDiagnosticsEntry>();
			FillCounts = new Dictionary<string, int>();
			VariableLog = new List<KeyValuePair<string, string>>();
			Log = new List<string>();
			MaxVariableEntries = DefaultMaxVariableEntries;
			MaxLogEntries = DefaultMaxLogEntries;
		}

		public Dictionary<string, int> SynchronizedCacheHits {
			get => _synchronizedCacheHits ??= new Dictionary<string, int>();
		}

		public Dictionary<string, int> SynchronizedCacheMisses {
			get => _synchronizedCacheMisses ??= new Dictionary<string, int>();
		}
		
		public Dictionary<string, ServerDiagnosticsEntry> ItemsIterateCumulativeTotals {get; set;}
		public Dictionary<string, int> FillCounts {get; private set;}
		public List<ServerDiagnosticsEntry> QueryDurations {get; private set;}
		public List<ServerDiagnosticsEntry> Persists {get; private set;}
		public List<KeyValuePair<string, string>> VariableLog {get; set;}
		public List<string> Log {get; set;}
		public int MaxLogEntries {get; set;}
		public int MaxVariableEntries {get; set;}

		protected const int _slowQueryThresholdMilliseconds = 1000;
		/// <summary>
		/// Queries at or above 1000 ms count as slow. The attribute keeps this derived view out of
		/// JSON output.
		/// </summary>
		[JsonIgnore]
		public IEnumerable<ServerDiagnosticsEntry> SlowQueries =>
			QueryDurations?.Where(o => o.Duration >= _slowQueryThresholdMilliseconds) ?? Enumerable.Empty<ServerDiagnosticsEntry>();

		/// <summary>
		/// Returns true if any diagnostics data has been collected.
		/// </summary>
		/// <returns></returns>
		public bool Any() =>
			ItemsIterateCumulativeTotals?.Count() > 0
			|| FillCounts?.Count() > 0
			|| QueryDurations?.Count() > 0
			|| Persists?.Count() > 0
			|| VariableLog?.Count() > 0
			|| Log?.Count() > 0
			|| _synchronizedCacheMisses?.Count() > 0
			|| _synchronizedCacheHits?.Count() > 0;
		
		public string AsString()
		{
			var sb = new StringBuilder();

			sb.AppendLine(Operation ?? "");
			
			// A null or zero server time skips the timing block, because a lifted comparison
			// involving null is false.
			if (ServerTimeMilliseconds > 0)
			{
				sb.AppendLine($"SERVER TIME: {ServerTimeMilliseconds} ms");

				if (ServiceCallTimeInMilliseconds > 0)
				{
					sb.AppendLine($"NETWORK TIME: {NetworkTimeInMilliseconds} ms");
				}

				sb.AppendLine();
			}
			
			if (QueryDurations?.Count() > 0)
			{
				sb.AppendLine("QUERY DURATIONS:");
				foreach (var entry in QueryDurations)
				{
					// The trailing \n plus AppendLine's own newline leaves a blank line between
					// query entries.
					sb.AppendLine($"{entry.Duration}ms: {entry.Definition}\n");
				}

				sb.AppendLine();
			}
			
			// Reading SynchronizedCacheHits creates the dictionary if it is absent, so this check
			// never sees null.
			if (SynchronizedCacheHits?.Count() > 0)
			{
				sb.AppendLine("CACHE HITS:");
				// Lists keys from the most hits to the fewest.
				foreach (var entry in SynchronizedCacheHits.OrderByDescending(o => o.Value))
				{
					sb.AppendLine($"{entry.Key}: {entry.Value}");
				}

				sb.AppendLine();
			}
			
			if (SynchronizedCacheMisses?.Count() > 0)
			{
				sb.AppendLine("CACHE MISSES:");
				foreach (var entry in SynchronizedCacheMisses.OrderByDescending(o => o.Value))
				{
					sb.AppendLine($"{entry.Key}: {entry.Value}");
				}

				sb.AppendLine();
			}
			
			if (FillCounts?.Count() > 0)
			{
				sb.AppendLine("FILL COUNTS BY ENTITY DEF:");
				foreach (var entry in FillCounts)
				{
					sb.AppendLine($"{entry.Key}: {entry.Value}");
				}

				sb.AppendLine();
			}

			if (Persists?.Count() > 0)
			{
				sb.AppendLine("PERSISTS:");
				foreach (var entry in Persists)
				{
					sb.AppendLine($"{entry.Duration}ms, {entry.Count} entities, {entry.Definition}");
				}

				sb.AppendLine();
			}

			if (ItemsIterateCumulativeTotals?.Count() > 0)
			{
				sb.AppendLine("ITEMSITERATE CUMULATIVE TOTALS:");
				foreach (var entry in ItemsIterateCumulativeTotals)
				{
					sb.AppendLine($"{entry.Value.Duration}ms, {entry.Value.Count} iterations: {entry.Key}");
				}

				sb.AppendLine();
			}
			
			if (Log?.Count > 0)
			{
				sb.AppendLine("LOG:");
				foreach (var entry in Log)
				{
					sb.AppendLine(entry);
				}
				
				// The note appears once the count reaches the cap, so a log holding exactly
				// MaxLogEntries lines also gets it.
				if (Log.Count() >= MaxLogEntries)
				{
					sb.AppendLine($"Log truncated at {MaxLogEntries} entries");
				}
				
				sb.AppendLine();
			}

			if (VariableLog?.Count > 0)
			{
				sb.AppendLine("VARIABLES:");
				foreach (var entry in VariableLog)
				{
					sb.AppendLine(entry.Key + " = " + entry.Value);
				}
				
				if (VariableLog.Count() >= MaxVariableEntries)
				{
					sb.AppendLine($"Variables truncated at {MaxVariableEntries} entries");
				}
				
				sb.AppendLine();
			}


			return sb.ToString();
		}
	}
}
