/*
 * Stores timing figures for one host service request in a property tree: a request id, total,
 * network, platform and UI durations, a partition id and a response size. Each value has a getter
 * and a setter of the same name. Setters write to Properties and return this so calls can be
 * chained, and numeric getters return 0 when the value was never set. HostServiceLogs builds these
 * through the PropertyCollection constructor when it wraps stored entries.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hostservicelog
{
	/// <summary>
	/// Provides property backed access for the HostServiceLog node.
	/// </summary>
	public class HostServiceLog : alnevan.galnelio.property.Propertied
	{
		public string RequestId()
		{
			return Properties.String("RequestId");
		}

		public HostServiceLog RequestId(string requestId)
		{
			Properties.String("RequestId", requestId);
			return this;
		}

		/// <summary>
		/// A missing TotalDuration reads as 0, so an unset value and a stored zero look the same;
		/// the other numeric getters work the same way.
		/// </summary>
		public long TotalDuration()
		{
			return Properties.LongOrDefault("TotalDuration", 0).GetValueOrDefault();
		}

		public HostServiceLog TotalDuration(long totalDuration)
		{
			Properties.Long("TotalDuration", totalDuration);

			return this;
		}

		public long NetworkDuration()
		{
			return Properties.LongOrDefault("NetworkDuration", 0).GetValueOrDefault();
		}

		public HostServiceLog NetworkDuration(long networkDuration)
		{
			Properties.Long("NetworkDuration", networkDuration);

			return this;
		}

		public long PlatformDuration()
		{
			return Properties.LongOrDefault("PlatformDuration", 0).GetValueOrDefault();
		}

		public HostServiceLog PlatformDuration(long platformDuration)
		{
			Properties.Long("PlatformDuration", platformDuration);

			return this;
		}

		public long UIDuration()
		{
			return Properties.LongOrDefault("UIDuration", 0).GetValueOrDefault();
		}

		public HostServiceLog UIDuration(long uiDuration)
		{
			Properties.Long("UIDuration", uiDuration);

			return this;
		}

		public long PartitionId()
		{
			return Properties.LongOrDefault("PartitionId", 0).GetValueOrDefault();
		}

		public HostServiceLog PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);

			return this;
		}

		public long ResponseSize()
		{
			return Properties.LongOrDefault("ResponseSize", 0).GetValueOrDefault();
		}

		public HostServiceLog ResponseSize(long responseSize)
		{
			Properties.Long("ResponseSize", responseSize);

			return this;
		}

		#region Local keys for property access.
		/// <summary>
		/// Local keys for the HostServiceLog property.
		/// </summary>
		private static class Names
		{
			/// <summary>
			/// Each key matches the string literal used by its accessor above.
			/// </summary>
			public const string RequestId = "RequestId";
			public const string HostServiceLog = "HostServiceLog";
			public const string TotalDuration = "TotalDuration";
			public const string PlatformDuration = "PlatformDuration";
			public const string NetworkDuration = "NetworkDuration";
			public const string UIDuration = "UIDuration";
			public const string PartitionId = "PartitionId";
			public const string ResponseSize = "ResponseSize";
		}
		#endregion

		/// <summary>
		/// A new log gets its own property node named HostServiceLog.
		/// </summary>
		public HostServiceLog():base("HostServiceLog")
		{
		}

		/// <summary>
		/// Wraps an existing property node; HostServiceLogs uses this to turn stored entries back
		/// into logs.
		/// </summary>
		public HostServiceLog(alnevan.galnelio.property.PropertyCollection properties):base(properties)
		{
		}
	}
}
