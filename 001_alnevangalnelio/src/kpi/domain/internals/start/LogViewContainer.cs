/*
 * Carries log views for one app, hub info name and partition: a total count plus an array of
 * EntityData views, all held in the property collection.
 */
using System;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class LogViewContainer : Propertied
    {
        // Key used for serializing EntityDatas
        const string ViewsEntityDataStrings = "ViewsEntityDataStrings";
        /// <summary>
        /// The views are stored under two keys, one for strings and one for a pack. Views reads and
        /// writes both keys in a single call.
        /// </summary>
        const string ViewsEntityDataPack = "ViewsEntityDataPack";

        public string AppName()
        {
            return Properties.String("AppName");
        }

        public LogViewContainer AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        public string HubInfoName()
        {
            return Properties.String("HubInfoName");
        }

        public LogViewContainer HubInfoName(string hubInfoName)
        {
            Properties.String("HubInfoName", hubInfoName);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId", null);
        }

        public LogViewContainer PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        /// <summary>
        /// Stored independently of the Views array; nothing here keeps the count and the array
        /// length in agreement.
        /// </summary>
        public long? TotalViews()
        {
            return Properties.LongOrDefault("TotalViews", null);
        }

        public LogViewContainer TotalViews(long? count)
        {
            Properties.Long("TotalViews", count);
            return this;
        }

        /// <summary>
        /// Rebuilds the array from the two keys, so reads and writes must use the same key pair.
        /// </summary>
        public EntityData[] Views()
        {
            return Properties.EntityDatas(ViewsEntityDataStrings, ViewsEntityDataPack);
        }

        public LogViewContainer Views(EntityData[] views)
        {
            Properties.EntityDatas(ViewsEntityDataStrings, ViewsEntityDataPack, views);
            return this;
        }

        #region Constructors

        /// <summary>
        /// A new container starts with no views and no count; the getters then return whatever
        /// EntityDatas and LongOrDefault give for missing keys.
        /// </summary>
        public LogViewContainer() : base("LogViewContainer") { }

        public LogViewContainer(PropertyCollection properties)
            : base(properties) { }

        #endregion
    }
}
