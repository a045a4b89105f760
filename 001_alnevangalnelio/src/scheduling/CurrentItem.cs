/*
 * Data contract for one scheduled item's runtime state: domain and scheduling-account identity,
 * next run and expiration times, whether it is processing and in which queue, completed runs and
 * entity definition name. Every property is a DataMember, so all ten serialize.
 */
namespace alnevan.galnelio.scheduling
{
	using System;
	using System.Runtime.Serialization;


	[DataContract]
	public class CurrentItem
	{
		[DataMember]
		public Int64 DomainId { get; set; }

		[DataMember]
		public string DomainKey { get; set; }

		[DataMember]
		public Int64 SchedulingAccountId { get; set; }

		[DataMember]
		public string SchedulingAccountName { get; set; }

		[DataMember]
		public DateTime NextRun { get; set; }

		[DataMember]
		public DateTime Expiration { get; set; }

		[DataMember]
		public bool IsProcessing { get; set; }

		[DataMember]
		public Int64 ProcessingQueueId { get; set; }

		[DataMember]
		public Int64 CompletedRuns { get; set; }

		[DataMember]
		public string EntityDefName { get; set; }
	}
}
