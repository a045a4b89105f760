/*
 * Serializable record of a watched data source within a partition, with an optional list name and
 * two timestamps, LastObservedUpdate and LastUpdate. The constructors set these exactly as given,
 * without comparing or adjusting them.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.data
{
    [DataContract]
    public class MonitoredDataSource
    {
        [DataMember]
        public string DataSource { get; set; }

        [DataMember]
        public long PartitionId { get; set; }

        [DataMember]
        public string ListName { get; set; }

        [DataMember]
        public DateTime LastObservedUpdate { get; set; }

        [DataMember]
        public DateTime LastUpdate { get; set; }

        public MonitoredDataSource()
        {

        }

        /// <summary>
        /// Leaves ListName null; use the five-argument form when a list name applies.
        /// </summary>
        public MonitoredDataSource(string dataSource, long partitionId, DateTime lastObservedUpdate, DateTime lastUpdate)
        {
            DataSource = dataSource;
            PartitionId = partitionId;
            LastObservedUpdate = lastObservedUpdate;
            LastUpdate = lastUpdate;
        }

        public MonitoredDataSource(string dataSource, long partitionId, string listName, DateTime lastObservedUpdate, DateTime lastUpdate)
        {
            DataSource = dataSource;
            PartitionId = partitionId;
            ListName = listName;
            LastObservedUpdate = lastObservedUpdate;
            LastUpdate = lastUpdate;
        }
    }    
}
