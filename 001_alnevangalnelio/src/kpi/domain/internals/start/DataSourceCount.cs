/*
 * Records a count for one data source in one partition: the data source name, partition id,
 * partition name and count, each stored as a property with a chainable setter.
 * DataSourceCountCollection builds its items through Create.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class DataSourceCount : Propertied
    {
        public string DataSourceName()
        {
            return Properties.String("DataSourceName");
        }

        public DataSourceCount DataSourceName(string dataSourceName)
        {
            Properties.String("DataSourceName", dataSourceName);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId");
        }

        /// <summary>
        /// Takes a non-nullable partition id, unlike the nullable getter, so this setter cannot
        /// store null.
        /// </summary>
        public DataSourceCount PartitionId(long partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public string PartitionName()
        {
            return Properties.String("PartitionName");
        }

        public DataSourceCount PartitionName(string partitionName)
        {
            Properties.String("PartitionName", partitionName);
            return this;
        }

        /// <summary>
        /// The count is read and written as a nullable long, so its setter accepts null, unlike the
        /// partition id setter.
        /// </summary>
        public long? Count()
        {
            return Properties.LongOrDefault("Count");
        }

        public DataSourceCount Count(long? count)
        {
            Properties.Long("Count", count);
            return this;
        }

        public DataSourceCount() : base(nameof(DataSourceCount))
        {
        }

        public DataSourceCount(PropertyCollection properties) : base(properties)
        {
        }

        public static DataSourceCount Create(PropertyCollection properties)
        {
            return new DataSourceCount(properties);
        }
    }

    /// <summary>
    /// Collection of DataSourceCount items, each wrapped through DataSourceCount.Create.
    /// </summary>
    public class DataSourceCountCollection : PropertiedCollection<DataSourceCount>
    {
        public DataSourceCountCollection(string name) : base(name, DataSourceCount.Create)
        {
        }

        public DataSourceCountCollection(PropertyCollection properties) : base(properties, DataSourceCount.Create)
        {
        }

    }
}
