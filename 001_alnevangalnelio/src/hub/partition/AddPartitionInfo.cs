/*
 * Defines a partition-info item that lives in a property collection, and a typed collection of
 * those items. The collection rebuilds each stored entry as an AddPartitionInfo through the
 * factory it passes to its base. CreatePartitionEvent keeps one of these collections under its
 * AddPartitionInfos name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class AddPartitionInfo : PartitionInfo
    {
        public AddPartitionInfo() : base(Names.AddPartitionInfo)
        {
        }
        public AddPartitionInfo(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string AddPartitionInfo = "AddPartitionInfo";
        }
    }

    public class AddPartitionInfoCollection : PropertiedCollection<AddPartitionInfo>
    {
        public AddPartitionInfoCollection(string name) : base(name, createAddPartitionInfo)
        {
        }

        public AddPartitionInfoCollection(PropertyCollection properties) : base(properties, createAddPartitionInfo)
        {
        }
        /// <summary>
        /// Factory handed to the base collection; it wraps each stored child property collection in
        /// an AddPartitionInfo.
        /// </summary>
        private static AddPartitionInfo createAddPartitionInfo(PropertyCollection properties)
        {
            return new AddPartitionInfo(properties);
        }
    }
}
