using alnevan.galnelio.attributegroup;
using alnevan.galnelio.partition;

namespace alnevan.galnelio.entity.data.lookup
{
    /// <summary>
    /// Request for retrieving a lookup list by name.
    /// </summary>
    public class LookupListRequest
    {
        /// <summary>
        /// The partition key to look up the lookup list in.
        /// </summary>
        public PartitionKey PartitionKey { get; set; }
        /// <summary>
        /// The full name of the lookup list.
        /// </summary>
        public string LookupListName { get; set; }

        /// <summary>
        /// Initializes a new instance of the LookupListRequest class.
        /// </summary>
        /// <param name="partitionKey">The partition to check for the lookup list.</param>
        /// <param name="lookupListName">The full name of the lookup list, ex: myApp.myLookupList</param>
        public LookupListRequest(PartitionKey partitionKey, string lookupListName)
        {
            // Neither argument is checked here. A null partitionKey fails later, when
            // GetLookupListByName reads its Id.
            this.PartitionKey = partitionKey;
            this.LookupListName = lookupListName;
        }
    }
}
