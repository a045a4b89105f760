/*
 * Groups CurrentItem records under a shard id; the constructor starts Items as an empty list, so a
 * newly built shard can be added to directly.
 */
namespace alnevan.galnelio.scheduling
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;


	[DataContract]
	public class CurrentShard
	{
		public CurrentShard()
		{
			this.Items = new List<CurrentItem>();
		}

		[DataMember]
		public Int64 ShardId { get; set; }

		[DataMember]
		public List<CurrentItem> Items { get; set; }
	}
}
