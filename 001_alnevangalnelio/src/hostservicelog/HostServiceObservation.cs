/*
 * Records one observation of a host service call in a property tree: a number, label, app name,
 * domain key and partition id, a timestamp, and execution, total, network and UI times. Each value
 * has a getter and a same-named setter, and setters store into Properties and return this for
 * chaining. Numeric getters return 0, and the timestamp getter returns DateTime.MinValue, when
 * nothing was stored. HostServiceObservationCollection wraps stored entries through the
 * PropertyCollection constructor, and HostServiceLogController sends a whole collection as xml.
 */
using System;
using alnevan.galnelio.property;

// Source resource xml
/*
<HostServiceObservation>
    <Value name="Number" type="int" required="false"/>
    <Value name="Label" type="string" required="false"/>
    <Value name="AppName" type="string" required="false"/>
    <Value name="ExecutionTime" type="long" required="false"/>
    <Value name="Duration" type="long" required="false"/>
    <Value name="NetworkTime" type="long" required="false"/>
    <Value name="Timestamp" type="datetime" required="false"/>
    <Value name="UITime" type="long" required="false"/>
    <Value name="DomainKey" type="string" required="false"/>
    <Value name="PartitionId" type="long" required="false"/>
</HostServiceObservation>
*/

using System;

namespace alnevan.galnelio.hostservicelog
{
	/// <summary>
	/// Provides property backed access for the HostServiceObservation node.
	/// </summary>
	public class HostServiceObservation : alnevan.galnelio.property.Propertied
	{
		/// <summary>
		/// An unset Number reads as 0, which cannot be told apart from a stored 0.
		/// </summary>
		public int Number()
		{
			return Properties.IntOrDefault("Number", 0).GetValueOrDefault();
		}

		public HostServiceObservation Number(int number)
		{
			Properties.Int("Number", number);
			return this;
		}

		public string Label()
		{
			return Properties.String("Label");
		}

		public HostServiceObservation Label(string label)
		{
			Properties.String("Label", label);
			return this;
		}

		public string AppName()
		{
			return Properties.String("AppName");
		}

		public HostServiceObservation AppName(string appName)
		{
			Properties.String("AppName", appName);
			return this;
		}

		/// <summary>
		/// ExecutionTime, Duration, NetworkTime and UITime all read as 0 when unset.
		/// </summary>
		public long ExecutionTime()
		{
			return Properties.LongOrDefault("ExecutionTime", 0).GetValueOrDefault();
		}

		public HostServiceObservation ExecutionTime(long executionTime)
		{
			Properties.Long("ExecutionTime", executionTime);
			return this;
		}

		public long Duration()
		{
			return Properties.LongOrDefault("Duration", 0).GetValueOrDefault();
		}

		public HostServiceObservation Duration(long duration)
		{
			Properties.Long("Duration", duration);
			return this;
		}

		public long NetworkTime()
		{
			return Properties.LongOrDefault("NetworkTime", 0).GetValueOrDefault();
		}

		public HostServiceObservation NetworkTime(long networkTime)
		{
			Properties.Long("NetworkTime", networkTime);
			return this;
		}

		/// <summary>
		/// An unset Timestamp comes back as DateTime.MinValue rather than failing, so MinValue is
		/// what a missing timestamp looks like.
		/// </summary>
		public DateTime Timestamp()
		{
			return Properties.DateTimeOrDefault("Timestamp", DateTime.MinValue).GetValueOrDefault();
		}

		public HostServiceObservation Timestamp(DateTime timestamp)
		{
			Properties.DateTime("Timestamp", timestamp);
			return this;
		}

		public long UITime()
		{
			return Properties.LongOrDefault("UITime", 0).GetValueOrDefault();
		}

		public HostServiceObservation UITime(long uiTime)
		{
			Properties.Long("UITime", uiTime);
			return this;
		}

		public string DomainKey()
		{
			return Properties.String("DomainKey");
		}

		public HostServiceObservation DomainKey(string domainKey)
		{
			Properties.String("DomainKey", domainKey);
			return this;
		}

		/// <summary>
		/// An unset PartitionId reads as 0.
		/// </summary>
		public long PartitionId()
		{
			return Properties.LongOrDefault("PartitionId", 0).GetValueOrDefault();
		}

		public HostServiceObservation PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}

		#region Local keys for property access.
		/// <summary>
		/// Local keys for the HostServiceObservation property.
		/// </summary>
		private static class Names
		{
			/// <summary>
			/// Observation is the node name used by the parameterless constructor, not a value key.
			/// </summary>
			public const string Observation = "Observation";
			public const string Number = "Number";
			public const string Label = "Label";
			public const string AppName = "AppName";
			public const string DomainKey = "DomainKey";
			public const string PartitionId = "PartitionId";
			public const string ExecutionTime = "ExecutionTime";
			public const string Duration = "Duration";
			public const string NetworkTime = "NetworkTime";
			public const string Timestamp = "Timestamp";
			public const string UITime = "UITime";
		}
		#endregion

		/// <summary>
		/// New observations get a property node named Observation, while the collection holding
		/// them is named Observations.
		/// </summary>
		public HostServiceObservation():base("Observation")
		{
		}

		/// <summary>
		/// Wraps an existing node; HostServiceObservationCollection uses this for its stored
		/// entries.
		/// </summary>
		public HostServiceObservation(alnevan.galnelio.property.PropertyCollection properties):base(properties)
		{
		}
	}
}
