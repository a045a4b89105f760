using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.mapping
{
    /// <summary>
    /// Base of a chain of mapping handlers. Each handler copies one configured source path into one
    /// target attribute, and Map walks the chain through Next.
    /// </summary>
    public abstract class MappingHandler : IMappingHandler
    {
        protected IMappingHandler _next;
        protected Mapping _mapping;
        public IMappingHandler Next
        {
            get
            {
                return _next;
            }
        }
        public Mapping Mapping
        {
            get
            {
                return _mapping;
            }
        }
        public string FromPath { get; protected set; }
        public string ToPath { get; protected set; }
        public EntityDefAttribute From { get; protected set; }
        public EntityDefAttribute To { get; protected set; }
        public Condition ToCondition { get; set; }
        public MappingFromType FromType { get; protected set; }

        public MappingHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null)
        {
            this._next = next;
            this._mapping = mapping;
            this.FromPath = mapping.From();
            this.ToPath = mapping.To();
            this.ToCondition = mapping.ToCondition();
            this.From = fromAttribute;
            this.To = toAttribute;
            this.FromType = mapping.FromType();
        }

        /// <summary>
        /// Walks this handler and every later handler in the chain. The walk stops at the first
        /// Next that is not a MappingHandler, so any other IMappingHandler ends the chain here.
        /// </summary>
        public virtual void Map(IRuntimeMappingContext mappingContext)
        {
            MappingHandler mappingHandler = this;
            while (mappingHandler != null)
            {
                // Targets named after system fields (identity, instance, partition and timestamps)
                // are skipped, so a mapping can never overwrite them.
                switch (mappingHandler.To.Name)
                {
                    case nameof(EntityData.Id):
                    case nameof(EntityData.Instance):
                    case nameof(EntityData.InstanceId):
                    case nameof(EntityData.PartitionId):
                    case "CreatedDateTime":
                    case "ModifiedDateTime":
                        break;
                    default:
                        // The execution count goes up only when the mapping's applies-when
                        // condition holds and onMap has returned. A thrown exception leaves the
                        // count unchanged.
                        if (MappingFactoryHelper.IsAppliesWhenMet(mappingHandler._mapping, mappingContext))
                        {
                            mappingHandler.onMap(mappingContext);

                            // This has no effect unless the current thread has a
                            // MappingOutputContext.
                            var output = threading.ThreadContext<MappingOutputContext>.Current?.GetOutput(mappingHandler._mapping);
                            if (output != null)
                            {
                                output.ExecutionCount++;
                            }

                        }
                        break;
                }

                mappingHandler = mappingHandler.Next as MappingHandler;
            }

        }

        /// <summary>
        /// Copies the value for this handler only. Skipping system fields and checking conditions
        /// happen in Map.
        /// </summary>
        protected abstract void onMap(IRuntimeMappingContext mappingContext);

        /// <summary>
        /// Resolves FromPath against mappingContext.From and calls exactly one callback.
        /// emptyHandler runs when there is no value, singleHandler when one entity has the value,
        /// and multipleHandler when several entities match. Example: for "Contact.Email", "Contact"
        /// is resolved and "Email" is read from each result.
        /// </summary>
        protected void mapFromPath(IRuntimeMappingContext mappingContext, Action emptyHandler, Action<string, EntityData, EntityData> singleHandler, Action<string, IEnumerable<EntityData>, EntityData> multipleHandler = null)
        {
            string path;
            int lastIndexOfDot = this.FromPath.LastIndexOf('.');
            // A dot at index 0 is not treated as a path separator. Such a path falls through to
            // the plain attribute checks below.
            if (lastIndexOfDot > 0)
            {
                Func<int, string, EntityData, IEnumerable<EntityData>> alternateLookupResolver = null;
                if (_mapping.Entity() != null)
                {
                    alternateLookupResolver = new MappingEntityResolver(_mapping.Entity()).Resolve;
                }

                path = this.FromPath.Substring(lastIndexOfDot + 1);
                EntityData fromChain = mappingContext.From;
                Action<IEnumerable<EntityData>> multipleResultsHandler = (IEnumerable<EntityData> entities) =>
                {
                    // Only non-null results count. With one non-null result, First() may still
                    // pick an earlier null entry, because First() is not filtered.
                    int count = entities.Count(it => it != null);
                    switch (count)
                    {
                        case 0:
                            // skip
                            emptyHandler();
                            break;
                        case 1:
                            EntityData entityData = entities.First();
                            if (entityData.HasAttribute(path) && !entityData.IsEmpty(path))
                            {
                                applySingleHandler(singleHandler, path, entityData, mappingContext.To);
                            }
                            else
                            {
                                emptyHandler();
                            }
                            break;
                        default:
                            // hanlde condition when multiple results returned
                            if (multipleHandler != null)
                            {
                                multipleHandler(path, entities, mappingContext.To);
                            }
                            else if (mappingContext.MultipleMatchResolver != null)
                            {
                                EntityData entity = mappingContext.MultipleMatchResolver(path, entities);
                                if (entity != null)
                                {
                                    applySingleHandler(singleHandler, path, entity, mappingContext.To);
                                }
                                else
                                {
                                    emptyHandler();
                                }
                            }
                            else
                            {
                                // Throws when there are several results and neither a
                                // multipleHandler nor a context resolver is available.
                                throw new NotSupportedException("The resolution of " + this.FromPath + " had multiple results but a handler for multiple results was not specified");
                            }

                            break;
                    }
                };
                string fromPath = this.FromPath.Substring(0, lastIndexOfDot); // strip off the last part

                // special case handling for DomainPartition
                if (fromPath.StartsWith("DomainPartition"))
                {
                    fromChain = mappingContext.GetDomainPartitionEntityData(fromChain.PartitionId());
                    if (fromPath.IsCompositeName())
                    {
                        fromPath = fromPath.GetNamedParts().BuildPath(1);
                        fromChain.Resolve(fromPath, multipleResultsHandler, customResolver: alternateLookupResolver);
                    }
                    else
                    {
                        multipleResultsHandler(new EntityData[] { fromChain });
                    }
                }
                else
                {
                    fromChain.Resolve(fromPath, multipleResultsHandler, customResolver: alternateLookupResolver);
                }
            }
            else if (mappingContext.From.HasAttribute(this.FromPath) && !mappingContext.From.IsEmpty(this.FromPath))
            {
                applySingleHandler(singleHandler, this.FromPath, mappingContext.From, mappingContext.To);
            }
            else if (this.FromPath == "DomainPartition" && mappingContext.From.PartitionId() > 0)
            {
                EntityData partition = mappingContext.GetDomainPartitionEntityData(mappingContext.From.PartitionId());
                applySingleHandler(singleHandler, this.FromPath, partition, mappingContext.To);
            }
            else
            {
                emptyHandler();
            }
        }

        /// <summary>
        /// When ToPath has dots, the value is written to every target entity on the parent path
        /// that passes ToCondition. When ToCondition is null, every target entity gets the value.
        /// Example: for "Lines.Item.Code", the entities resolved from "Lines.Item" each receive it.
        /// </summary>
        protected void applySingleHandler(Action<string, EntityData, EntityData> singleHandler, string fromPath, EntityData from, EntityData to)
        {
            // handle condition when the target of a mapping has multiple entities
            if (this.ToPath.Contains("."))
            {
                string[] fullToPath = this.ToPath.Split('.');
                string toPath = fullToPath.BuildPath(0, fullToPath.Length - 2);
                IEnumerable<EntityData> toEntities = to.ResolveEntities(toPath);
                foreach (EntityData toEntity in toEntities)
                {
                    ConditionEvaluator conditionEvaluator = new ConditionEvaluator(toEntity);
                    if ((this.ToCondition == null) || conditionEvaluator.Evaluate(this.ToCondition))
                    {
                        singleHandler(fromPath, from, toEntity);
                    }
                }
            }
            else
            {
                singleHandler(fromPath, from, to);
            }
        }
    }

}
