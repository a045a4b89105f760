using System.Collections.Generic;

namespace alnevan.galnelio.navigation
{
    // Example of startlink
    // {
    //  "DomainCode":"DFW10CAD1@210000000016",
    //  "partitionId":175,
    //  "HubDefName":"BasicDocumentHub",
    //  "StartName":"Link",
    //  "Parameters":[                      
    //  {
    //      "Key":"FilterKey",
    //      "Value":"SuggestedBy"
    //  },
    //  {
    //      "Key":"Entities",
    //      "Value":"GenericXml-010000000269"
    //  }
    //  ]
    //  }
    public class StartLink
    {
        /// <summary>
        /// The parameter key whose value lists entities, such as "GenericXml-010000000269" in the
        /// example above.
        /// </summary>
        public const string EntitiesParamName = "Entities";

        public string DomainCode { get; set; }
        /// <summary>
        /// Nullable, so the JSON may leave out the partition.
        /// </summary>
        public long? PartitionId { get; set; }
        public string HubDefName { get; set; } // using HubDefName to launch the hub.
        public string StartName { get; set; } // using StartName to launch the entity start command

        public KeyValuePair<string, string>[] Parameters { get; set; }
        public StartLink()
        {   
        }

    }
}
