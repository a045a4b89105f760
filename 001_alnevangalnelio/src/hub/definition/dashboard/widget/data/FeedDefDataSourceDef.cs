/*
 * A data source named "FeedDef" that picks a feed by name within an app. It can include child
 * partitions through the IIncludeChildPartitions contract; that flag reads false when absent.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.dashboard.widget.data
{
    public class FeedDefDataSourceDef : AppDataSourceDef, IIncludeChildPartitions
    {
        public FeedDefDataSourceDef() : base("FeedDef") { }
        public FeedDefDataSourceDef(PropertyCollection properties) : base(properties) { }

        public string FeedName()
        {
            return Properties.String("FeedName");
        }

        public FeedDefDataSourceDef FeedName(string feedName)
        {
            Properties.String("FeedName", feedName);
            return this;
        }

        public bool IncludeChildPartitions()
        {
            return Properties.BoolOrDefault("IncludeChildPartitions", false).Value;
        }

        public FeedDefDataSourceDef IncludeChildPartitions(bool includeChildPartitions)
        {
            Properties.Bool("IncludeChildPartitions", includeChildPartitions);
            return this;
        }
    }
}
