/*
 * Describes a link processor whose configuration lives in its property collection: it carries a
 * list of link key paths and, when a query is prepared, supplies the current partition as a named
 * query parameter.
 */
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.query.processor
{
    public class ConfigurationLinkProcessor : Processor
    {
        public const string CurrentPartitionIdParameterName = "_CurrentPartitionId";

        public ConfigurationLinkProcessor() : base(Names.ConfigurationLinkProcessor)
        {
        }

        public ConfigurationLinkProcessor(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// The domain partition takes precedence over the plain partition. With domainPartitionId
        /// null and partitionId 42, _CurrentPartitionId is added with value "42"; with 7 and 42 it
        /// gets "7". When both are null no parameter is added at all.
        /// </summary>
        public override void Prepare(Query query, long? domainPartitionId, long? partitionId)
        {
            var effectivePartitionId = domainPartitionId ?? partitionId;
            if (effectivePartitionId.HasValue)
            {
                query.Parameter(new ValueParameter()
                    .Name(CurrentPartitionIdParameterName)
                    .Value($"{effectivePartitionId}"));
            }
        }

        public IEnumerable<string> LinkKeyPaths()
        {
            return Properties.Strings(Names.LinkKeyPaths, false);
        }

        public ConfigurationLinkProcessor LinkKeyPaths(string paths)
        {
            Properties.String(Names.LinkKeyPaths, paths);
            return this;
        }

        /// <summary>
        /// Both setters write the key that LinkKeyPaths() reads back.
        /// </summary>
        public ConfigurationLinkProcessor LinkKeyPaths(IEnumerable<string> paths)
        {
            Properties.Strings(Names.LinkKeyPaths, paths, false);
            return this;
        }

        private static class Names
        {
            public const string ConfigurationLinkProcessor = "ConfigurationLinkProcessor";
            public const string LinkKeyPaths = "LinkKeyPaths";
        }
    }
}
