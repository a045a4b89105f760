/*
 * PartitionHandler writes information about the source entity's partition, as a string, into the
 * target attribute. The value written depends on FromPath. "Partition.Path" writes the path that
 * the mapping context resolves from the partition id. "Partition.Name" writes the name of the
 * domain partition that the context finds for that id. Any other path, or a null From, writes
 * nothing.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.partition;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub.expression;
using Jint;

namespace alnevan.galnelio.hub.mapping
{
    public class PartitionHandler : MappingHandler
    {
        public PartitionHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
        }

        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            if (this.From != null)
            {
                // This is an exact, case-sensitive match on the whole path string.
                switch (this.FromPath)
                {
                    case "Partition.Path":
                        {
                            string path = mappingContext.ResolvePartitionIdToPath(mappingContext.From.PartitionId());
                            mappingContext.To.String(To.Name, path);
                        }
                        break;
                    case "Partition.Name":
                        {
                            PartitionTreeItem partition = mappingContext.FindDomainPartition(mappingContext.From.PartitionId());

                            mappingContext.To.String(To.Name, partition.Name);
                        }
                        break;
                }
            }
        }
    }
}
