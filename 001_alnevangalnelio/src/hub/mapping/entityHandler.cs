using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.defaulting;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.navigation;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;
using ContextFactory=alnevan.galnelio.hub.ContextFactory;

namespace alnevan.galnelio.hub.mapping
{
    public class EntityHandler : MappingHandler
    {
        #region constructors

        public EntityHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute,
            EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null)
            : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
            _distinctPath = mapping.DistinctPath();
            _distinctFromPath = mapping.DistinctFromPath();
            _mapDefName = mapping.MapDef();
            _fromText = mapping.FromText();
        }

        #endregion

        #region members

        private MappingFromText _fromText;
        private string _distinctPath;

        private string _distinctFromPath;
        private string _mapDefName;

        #endregion

        #region overrides

        /// <summary>
        /// Transport-link sources are checked first and return early, so removed-entity processing
        /// and the distinct pass below never run for them.
        /// </summary>
        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            // Check if the from is a Text.Id for Transport - special logic
            // (check this first - it doesn't rely on From)
            if (_fromText != null && _fromText.ValueType() == MappingValueType.Transport)
            {
                // Returns straight after so the From type checks below are never reached for
                // Transport text.
                mapFromTransport(mappingContext);
                return;
            }

            if (FromType == MappingFromType.Source)
            {
                mapSource(mappingContext);
            }
            else if (FromType == MappingFromType.Query)
            {
                mapQuery(mappingContext);
            }
            else if (FromType == MappingFromType.Variable)
            {
                mapVariable(mappingContext);
            }
            else
            {
                // A direct attribute hit on the From entity is preferred; path resolution is only
                // a fallback.
                var foundFromItem = From != null && mappingContext.From.HasAttribute(From.Name, true);
                EntityData fromEntity = mappingContext.From;
                var fromPath = FromPath;
                // Only fallback to resolution if direct attribute lookup fails
                if (!foundFromItem && From.Name != FromPath)
                {
                    // A match here means at least one entity resolves along the full path, not
                    // that the attribute exists directly.
                    foundFromItem = mappingContext.From.ResolveEntities(FromPath).Any();

                    // If still not found and this is a multi-part path, check DomainPartition:
                    // "DomainPartition|Company" means "From the root entity's Company attribute"
                    if (!foundFromItem && ObjectNameHelper.IsCompositeName(FromPath))
                    {
                        var parts = ObjectNameHelper.GetNamedParts(FromPath);
                        // Applies only when the root record has a partition id above zero;
                        // otherwise the item stays not found and nothing is mapped.
                        if (parts[0] == "DomainPartition" && mappingContext.From.PartitionId() > 0)
                        {
                            // Drops the leading segment, so "DomainPartition|Company" becomes
                            // "Company", which is then read from the partition's own entity data.
                            fromPath = ObjectNameHelper.BuildPath(parts, 1);
                            fromEntity = mappingContext.GetDomainPartitionEntityData(mappingContext.From.PartitionId());
                            foundFromItem = true;
                        }
                    }
                }
                if (foundFromItem)
                {
                    // The mapping's owner setting wins over the target attribute's Link type, so
                    // an owner mapping onto a link attribute still copies as owned children.
                    if (_mapping.ReferenceType() == EntityReferenceType.Owner ||
                        To.ReferenceType == EntityReferenceType.Owner)
                    {
                        mapOwned(mappingContext,fromEntity, fromPath);
                    }
                    else if (To.ReferenceType == EntityReferenceType.Link)
                    {
                        mapLinked(mappingContext,fromEntity, fromPath);
                    }
                }
            }
            // Runs after the copy so that links the user removed are taken out of the freshly
            // mapped target rather than being re-added.
            if (mappingContext.RemovedEntities != null)
            {
                // The attribute name recorded on removed items depends on direction: forward uses
                // the source name, the reverse uses the target name.
                var direction = mappingContext.RemoveEntityDirection == RemoveEntitySource.Parent
                    ? From.Name
                    : To.Name;

                if (mappingContext.RemovedEntities.Any(item =>
                        item.AttributeName == direction))
                {
                    processRemovedEntities(mappingContext, direction);
                }
            }
            // Runs last so duplicates introduced by any of the mapping paths above are collapsed.
            if (!string.IsNullOrEmpty(_distinctPath))
            {
                ensureDistinct(mappingContext, _distinctPath);
            }
        }

        #endregion

        #region handling

        /// <summary>
        /// Maps a Text.Id value (from a field containing a Transport link ID) to the To entity.
        /// Resolves the Transport ID and creates an entity mapping to alnevan_Core.alnevan_Transport.
        /// </summary>
        private void mapFromTransport(IRuntimeMappingContext mappingContext)
        {
            // An empty link id leaves the target attribute untouched rather than clearing it.
            var linkId = mappingContext.From.String(From.Name);
            if (string.IsNullOrEmpty(linkId))
            {
                return;
            }

            // Resolve the navigation link to extract entity ID
            var resolveResult = NavigationLinkHelper.ResolveLink(linkId);

            // Create a Transport entity reference with the Id
            var transportEntity = new EntityData("alnevan_Core.alnevan_Transport")
                .Id(resolveResult.EntityId);

            // Set it on the To attribute
            var entities = new List<EntityData>();
            entities.Add(transportEntity);
            // Replaces any existing value, so the target always ends up with exactly this one
            // Transport reference.
            mappingContext.To.Replace(To.Name, entities.ToArray());
        }

        /// <summary>
        /// Runs the hub query named by FromPath with its partition forced to the target's
        /// partition, so results come from the same partition as the target.
        /// </summary>
        private void mapQuery(IRuntimeMappingContext mappingContext)
        {
            // Load the query
            var query = mappingContext.HubPathInfo.Def().Queries().FirstOrDefault(q => q.Name() == FromPath);
            query.Partition().Id(mappingContext.To.PartitionId());
            var queryResults = mappingContext.Query(query, null);
            if (To.ReferenceType == EntityReferenceType.Owner)
            {
                // Query results are passed in directly, which skips path resolution; no replace
                // and no forced creation of new items.
                mapOwned(mappingContext, null, null, false, false, queryResults);
            }
            else if (To.ReferenceType == EntityReferenceType.Link)
            {
                mapLinked(mappingContext,null,null, queryResults);
            }
        }

        /// <summary>
        /// Keeps the first entity for each distinct value and drops later ones, preserving the
        /// original order. For example, values A, B, A, C become A, B, C. Entities whose distinct
        /// attribute is missing or empty never compare equal, so all of them are kept.
        /// </summary>
        private void ensureDistinct(IRuntimeMappingContext mappingContext, string distinctPath)
        {
            var toEntities = new List<EntityData>();
            foreach (var entity in mappingContext.To.Entities(To.Name))
            {
                var toContinue = false;
                foreach (var to in toEntities)
                {
                    if (isAttributeEqual(to, entity, _distinctPath))
                    {
                        toContinue = true;
                        break;
                    }
                }

                if (toContinue)
                {
                    continue;
                }

                toEntities.Add(entity);
            }

            // The whole attribute is rewritten, even when no duplicates were found.
            mappingContext.To.Replace(To.Name, toEntities.ToArray());
        }

        /// <summary>
        /// When fromPath is not given, the same path is used on both sides. A missing or empty
        /// value on either side counts as not equal.
        /// </summary>
        private bool isAttributeEqual(EntityData toEntity, EntityData fromEntity, string toPath, string fromPath = null)
        {
            if (string.IsNullOrEmpty(fromPath))
            {
                fromPath = toPath;
            }

            if (!fromEntity.HasAttribute(fromPath, true) ||
                !toEntity.HasAttribute(toPath, true) ||
                fromEntity.IsEmpty(fromPath) ||
                toEntity.IsEmpty(toPath))
            {
                return false;
            }

            // The value type is taken from the source side only. Types not listed here always
            // compare as not equal.
            switch (fromEntity.AttributeType(fromPath))
            {
                case AttributeType.Entity:
                    // Entity references are compared by Id alone; two references that both have Id
                    // 0 count as equal.
                    return fromEntity.Entity(fromPath).Id() == toEntity.Entity(toPath).Id();
                case AttributeType.Integer:
                    return fromEntity.Integer(fromPath) == toEntity.Integer(toPath);
                case AttributeType.String:
                    return fromEntity.String(fromPath) == toEntity.String(toPath);
                case AttributeType.Decimal:
                    return fromEntity.Decimal(fromPath) == toEntity.Decimal(toPath);
                case AttributeType.Date:
                    return fromEntity.Date(fromPath) == toEntity.Date(toPath);
                case AttributeType.DateTime:
                    return fromEntity.DateTime(fromPath) == toEntity.DateTime(toPath);
                case AttributeType.Time:
                    return fromEntity.Time(fromPath) == toEntity.Time(toPath);
                case AttributeType.Guid:
                    return fromEntity.Guid(fromPath) == toEntity.Guid(toPath);
            }

            return false;
        }

        /// <summary>
        /// Builds the list of link targets from the source entities. Entities rejected by the
        /// mapping filters are dropped. A source that carries a HubMap in the current direction, or
        /// a matching owned child on the target, is swapped for that mapped entity.
        /// </summary>
        protected virtual void mapLinked(IRuntimeMappingContext mappingContext, 
            EntityData mapFromEntity, string mapFromPath, IEnumerable<EntityData> fromEntities = null)
        {
            if (fromEntities == null)
            {
                fromEntities = resolveFromEntities(mappingContext, mapFromEntity, mapFromPath);
            }
            var entities = new List<EntityData>();
            foreach (var fromEntity in fromEntities)
            {
                var entity = fromEntity;
                if (mappingContext.EvaluateMappingFilters(_mapping, null, fromEntity, FromPath))
                {
                    // If the entity represents a standard link reference, use the standard link, not a
                    // custom link by checking HubMap reference by checking the structural type hierarchy
                    // to ensure the HubMap maps from a more derived type to a base type
                    var fromEntityDef = mappingContext.GetEntityDef(fromEntity.EntityDef());
                    // Uses the HubMap's To entity only when its direction matches the current one
                    // and its type is the source's own type or one of its ancestors in the type
                    // hierarchy.
                    if (fromEntity.HasAttribute("HubMap", true) &&
                        !fromEntity.IsEmpty("HubMap") &&
                        fromEntity.Entity("HubMap").String("Direction") == mappingContext.Direction.ToString() &&
                        (fromEntity.Entity("HubMap").Entity("To").EntityDef() == fromEntity.EntityDef() ||
                         fromEntityDef.EntityDefHierarchy.Contains(fromEntity.Entity("HubMap").Entity("To").EntityDef())))
                    {
                        entity = fromEntity.Entity("HubMap").Entity("To");
                    }
                    // If the target name for the mapping is the name of a custom link over a 
                    // standard link that is pointing to the same entity, then use it
                    else
                    {
                        // Uses standard resolution first, with the resolver only as a fallback.
                        var toEntityDef = resolveEntityDef(mappingContext, mappingContext.ToEntityDef);
                        var ownedEntity = findOwnedEntityToLink(mappingContext.To, toEntityDef, fromEntity);
                        if (ownedEntity != null)
                        {
                            entity = ownedEntity;
                        }
                    }

                    entities.Add(entity);
                }
            }
            // A null Merge counts as not appending, so the attribute is replaced.
            if (mappingContext.Merge?.Mode()== MergeMode.Append)
            {
                // Add but preserve singularity
                mappingContext.To.Add(To.Name, entities.ToArray(), EntityAttributeDataItemState.SuppressFilter);
            }
            else
            {
                // Set, preserving singularity
                mappingContext.To.Replace(To.Name, entities.ToArray());
            }
        }

        /// <summary>
        /// Returns null when neither the context nor the resolver knows the name. resolverPrimary
        /// only decides which of the two is tried first.
        /// </summary>
        private ICompiledEntityDef resolveEntityDef(IRuntimeMappingContext mappingContext, string entityDefName, bool resolverPrimary = false)
        {
            ICompiledEntityDef compiledEntityDef = null;

            if (resolverPrimary)
            {
                // Resolver takes precedence (used in Runtime MappingContext)
                if (mappingContext.EntityDefResolver != null)
                {
                    compiledEntityDef = mappingContext.EntityDefResolver(entityDefName);
                }
                // Fallback to standard resolution
                if (compiledEntityDef == null)
                {
                    compiledEntityDef = mappingContext.GetEntityDef(entityDefName);
                }
            }
            else
            {
                // Standard resolution takes precedence
                compiledEntityDef = mappingContext.GetEntityDef(entityDefName);
                // Fallback to resolver
                if (compiledEntityDef == null && mappingContext.EntityDefResolver != null)
                {
                    compiledEntityDef = mappingContext.EntityDefResolver(entityDefName);
                }
            }

            return compiledEntityDef;
        }

        private EntityDefAttribute resolveAttributeDef(IRuntimeMappingContext mappingContext, ICompiledEntityDef compiledEntityDef, string path)
        {
            if (mappingContext.EntityDefResolver != null)
            {
                // A context with its own resolver must pass it on, so attribute paths resolve
                // against the same definitions.
                return mappingContext.ResolveAttributeDef(compiledEntityDef, path, mappingContext.EntityDefResolver);
            }

            return mappingContext.ResolveAttributeDef(compiledEntityDef, path);
        }

        protected virtual void mapSource(IRuntimeMappingContext mappingContext)
        {
            // When the source record's type is already the linked type, the source record itself
            // is added as the reference instead of being copied.
            if (mappingContext.From.EntityDef() == To?.LinkedEntityDefName)
            {
                mappingContext.To.Add(To.Name, mappingContext.From, EntityAttributeDataItemState.SuppressFilter);
            }
            else if (To.ReferenceType == EntityReferenceType.Owner)
            {
                mapOwned(mappingContext,null,null);
            }
            else if (To.ReferenceType == EntityReferenceType.Link)
            {
                mapLinked(mappingContext,null,null);
            }
        }

        protected virtual void mapVariable(IRuntimeMappingContext mappingContext)
        {
            // Variable entities are only written when the mapping has no MapDef; otherwise this
            // handler leaves the target alone.
            var entities = ThreadContext<VariableContext>.Current.ResolveToEntity(FromPath);

            if (string.IsNullOrEmpty(_mapping.MapDef()))
            {
                if (_mapping.IsInitialValue())
                {
                    // Initial-value mappings add through SetInitialExplicit instead of adding
                    // directly.
                    mappingContext.To.SetInitialExplicit((i) => i.Add(To.Name, entities, EntityAttributeDataItemState.SuppressFilter));
                }
                else
                {
                    mappingContext.To.Add(To.Name, entities, EntityAttributeDataItemState.SuppressFilter);
                }
            }
        }

        /// <summary>
        /// Returns the first owned child, on any owner attribute of the source's type, whose HubMap
        /// To entity has the same Id as the source. Returns null when there is none.
        /// </summary>
        protected EntityData findOwnedEntityToLink(EntityData toEntity, ICompiledEntityDef toEntityDef, EntityData fromEntity)
        {
            // Determine if the fromEntity is already owned by any entity (navigation) properties
            foreach (var attrDef in toEntityDef.GetAttributes(EntityAttributeDataType.Entity))
            {
                if (attrDef.ReferenceType == EntityReferenceType.Owner &&
                    attrDef.LinkedEntityDefName == fromEntity.EntityDef() &&
                    toEntity.HasAttribute(attrDef.Name, true) &&
                    !toEntity.IsEmpty(attrDef.Name))
                {
                    // Check existing entities of the specified property and check if map point maps to the from entity
                    var entity = toEntity.Entities(attrDef.Name).Where(e => e.HasAttribute("HubMap", true) &&
                                                                            !e.IsEmpty("HubMap") &&
                                                                            e.Entity("HubMap").HasAttribute("To", true) &&
                                                                            e.Entity("HubMap").Entity("To").Id() ==
                                                                            fromEntity.Id()).FirstOrDefault();
                    if (entity != null)
                    {
                        return entity;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Tries three lookups in order, each used only if the one before found nothing: HubMap
        /// cross-references, then the source's Source or EntityTransform entity, then equality on
        /// the distinct attribute.
        /// </summary>
        protected virtual EntityData findMappedEntity(EntityData fromEntity, IEnumerable<EntityData> toEntities)
        {
            EntityData toEntity = null;

            // With Id 0 an Id comparison cannot tell entities apart, so the HubMap To entity is
            // compared with fromEntity itself.
            if (fromEntity.Id() == 0)
            {
                // Find mapped entity using the HubMap "To" Entity
                // Note: The "To" reference (of HubMap) pointing to the *From Direction Entity*
                // allows a HubMap to specify an existing To entity (used in Recursion & Local xform)
                toEntity = toEntities.FirstOrDefault(e =>
                    (e.HasAttribute("HubMap", true) &&
                     e.Entity("HubMap").Entity("To") == fromEntity) ||
                    (e.Id() > 0 &&
                     fromEntity.HasAttribute("HubMap", true) &&
                     fromEntity.Entity("HubMap")
                         .Entity("To")
                         .Id() == e.Id()));
            }
            else
            {
                // Find mapped entity using the HubMap "To" attribute
                toEntity = toEntities.FirstOrDefault(e =>
                    e.HasAttribute("HubMap", true) &&
                    e.Entity("HubMap").Entity("To").Id() == fromEntity.Id()
                    ||
                    (e.Id()>0 &&
                     fromEntity.HasAttribute("HubMap", true) &&
                     fromEntity.Entity("HubMap").Entity("To").Id() == e.Id()
                     )
                );
            }

            // If mapping not found and its a Xform, check if the direct source refers to the same entity
            if (toEntity == null && fromEntity.HasAttribute("Source", true))
            {
                // An EntityTransform source is unwrapped to its EntitySource, so the match is made
                // against the underlying entity.
                var source = fromEntity.Entity("Source");
                if (source.EntityDef() == "alnevan_Core.alnevan_EntityTransform" &&
                    source.HasAttribute("EntitySource", true))
                {
                    source = source.Entity("EntitySource");
                }

                // Compares by Id only, so a source with Id 0 can match any target entity with Id
                // 0.
                toEntity = toEntities.FirstOrDefault(e => e.Id() == source.Id());
            }

            // If mapping not found and distinctPath is specified, identity by distinct attribute
            if (toEntity == null && !string.IsNullOrEmpty(_distinctPath))
            {
                foreach (var to in toEntities)
                {
                    // _distinctFromPath lets the source attribute have a different name from the
                    // target's distinct attribute.
                    if (isAttributeEqual(to, fromEntity, _distinctPath, _distinctFromPath))
                    {
                        toEntity = to;
                        break;
                    }
                }
            }

            return toEntity;
        }
        /// <summary>
        /// Null arguments fall back to the context's From entity and to FromPath.
        /// </summary>
        private IEnumerable<EntityData> resolveFromEntities(IRuntimeMappingContext mappingContext, EntityData fromEntity, string fromPath)
        {
            if (fromEntity==null)
            {
                fromEntity = mappingContext.From;
            }
            if (fromPath==null)
            {
                fromPath = FromPath;
            }
            // Resolve entities for the From Path
            if (FromType == MappingFromType.Source)
            {
                // Source mappings always yield the context's From entity, whatever entity was
                // passed in.
                return new[] { mappingContext.From };
            }
            IEnumerable<EntityData> fromEntities = mappingContext.From.Entities(From.Name);

            // Path resolution is used only when direct lookup by name found nothing and the path
            // differs from the name.
            var resolvePath = !fromEntities.Any() && From.Name != FromPath;
            
            // If From.Name and FromPath are identical composite name, resolve using ResolveEntities
            if (!resolvePath && From.Name != FromPath && ObjectNameHelper.IsCompositeName(FromPath))
            {
                var parts = ObjectNameHelper.GetNamedParts(FromPath);
                // A two-part path whose parts are the same, such as "Items|Items", is also
                // resolved by path even when direct lookup found entities.
                if(parts.Length == 2 && parts[0] == parts[1])
                {
                    resolvePath = true;
                }
            }

            if (resolvePath)
            {
                // Filter using the MappingEntity filter if it exists
                if (_mapping.Entity() != null)
                {
                    MappingEntityResolver resolver = new MappingEntityResolver(_mapping.Entity());
                    fromEntity.Resolve(fromPath, entities => { fromEntities = entities; },
                        customResolver: resolver.Resolve);
                }
                else
                {
                    fromEntities = fromEntity.ResolveEntities(fromPath);
                }
            }
            else if (_mapping.Entity() != null && _mapping.Entity().FilterPath() == From.Name)
            {
                MappingEntityResolver resolver = new MappingEntityResolver(_mapping.Entity());

                // A null result from the resolver keeps the unfiltered entities.
                fromEntities = resolver.Resolve(fromEntities) ?? fromEntities;
            }

            return fromEntities;
        }
        /// <summary>
        /// Maps AncestorAttribute
        /// 
        /// Map each source attribute item
        ///   Get or create an destination attribute item, mapping it if its not already mapped
        ///     Associate the items with a HubMap
        /// </summary>
        /// <param name="mappingContext"></param>
        /// <param name="mapFromEntity"></param>
        /// <param name="mapFromPath"></param>
        /// <param name="replace"></param>
        /// <param name="createNew"></param>
        /// <param name="fromEntities">If not null, uses this instead of resolving from mapFromEntity/mapFromPath</param>
        protected virtual void mapOwned(
            IRuntimeMappingContext mappingContext,
            EntityData mapFromEntity = null,
            string mapFromPath = null,
            bool replace = false,
            bool createNew = false,
            IEnumerable<EntityData> fromEntities = null)
        {
            if (fromEntities == null)
            {
                fromEntities = resolveFromEntities(mappingContext, mapFromEntity, mapFromPath);
            }
            // Returns before replace is applied, so an empty source leaves the existing target
            // items in place.
            if (fromEntities == null || !fromEntities.Any())
            {
                return;
            }
            // With no Match configured, existing targets are found through HubMap links rather
            // than by attribute equality.
            MatchMode matchMode = _mapping.Match()?.Mode() ?? MatchMode.None;
            IEnumerable<EntityData> toEntities = mappingContext.To.ResolveEntities(ToPath);

            var toEntityDef = resolveEntityDef(mappingContext, mappingContext.ToEntityDef, resolverPrimary: true);
            var toAttribute = resolveAttributeDef(mappingContext, toEntityDef, ToPath);
            
            // Resolve entity definition with priority on specified target entity def
            // Instead of using the standard EntityDef from the entity, if a entity def name
            // was specified, ensure the name refers to a ICompiledEntityDef that is
            // ASSIGNABLE from the entity def of fromEntity
            var firstFromEntityDef = fromEntities.First().EntityDef(); 

            var effectiveTargetEntityDefName = toAttribute?.LinkedEntityDefName != null ?  toAttribute.LinkedEntityDefName : firstFromEntityDef;

            // If replace is set, entity with the destination name is removed
            if (replace)
            {
                // Replace empties the target by name, which is only allowed for single-part names.
                if (ObjectNameHelper.IsCompositeName(To.Name))
                {
                    throw new PlatformException($@" Mapping Replacement/Removal is not valid with Nested Path"); 
                }
                mappingContext.To.Empty(To.Name);
            }

            // Keep track of the source entities specified in the fromEntities - indicates this operation mapped the HubMap
            var entitiesMapped = new HashSet<EntityData>();

            // Fill runs once before the loop, so all source entities are loaded before any filter
            // or match looks at them.
            mappingContext.Fill(fromEntities);
            var matchedEntities = new List<EntityData>();
            foreach (var fromEntity in fromEntities)
            {
                EntityData mappedEntity = null;
                if (!(mappingContext.EvaluateMappingFilters(_mapping, toEntityDef, fromEntity, FromPath)&&
                      mappingContext.EvaluateMappingFromItemsCondition(_mapping, fromEntity)))
                {
                    continue;
                }
                // Once Append merging applies, createNew stays true for the rest of the loop, so
                // every item gets a new target.
                createNew = createNew || mappingContext.Merge?.Mode() == MergeMode.Append;
                if (matchMode == MatchMode.None)
                {
                    // For MatchBy None, try to find a mapped entity unless always creating new
                    if (!createNew)
                    {
                        mappedEntity = findMappedEntity(fromEntity, toEntities);
                    }
                }
                else if (matchMode == MatchMode.Merge || matchMode == MatchMode.RemoveUnMatched)
                {
                    // For MatchBy Any or RemoveAndAdd, look for equal
                    mappedEntity = toEntities.FirstOrDefault(to => ConditionEvaluator.Evaluate(
                        new MatchCondition().Path(_mapping.Match().Attribute()), fromEntity,
                        to));
                }
                // No existing mapped entity, create a new one
                if (mappedEntity == null)
                {
                    mappedEntity = defaultToPath(mappingContext, mappingContext.To, toEntityDef, ToPath, effectiveTargetEntityDefName);
                    // Without persisted maps and with no direction, a HubMap back-pointer to the
                    // source is added so that later lookups can find this new entity.
                    if (!mappingContext.PersistMap &&mappingContext.Direction == Direction.None)
                    {
                        var hubMapBackPointer = new EntityData()
                            .EntityDef("alnevan_Core.alnevan_HubMap").String("Direction", Direction.None.ToString()).PartitionId(mappedEntity.PartitionId()).
                            Add("To", fromEntity, EntityAttributeDataItemState.SuppressFilter);
                        mappedEntity.Add("HubMap",hubMapBackPointer , EntityAttributeDataItemState.SuppressFilter);
                    }
                }

                // HubMap the entities to ensure its retained
                entitiesMapped.Add(mappedEntity);
                matchedEntities.Add(mappedEntity);

                //If Local mapping defined under mapping tag then ReInvoke the Deep Copy operation to map all the sub items 
                //to new mapping defined at mapping level
                if (_mapping.Mappings().Any())
                {
                    // A nested mapping from this source item to its target runs the local mappings
                    // with direction None; the context is disposed after each item.
                    using (var localContext = mappingContext.ContextProvider.CreateContext<IRuntimeMappingContext>(ContextFactory
                        .ModelContext
                        .Mapping(mappingContext.ContextProvider)
                        .MetadataProvider(mappingContext.MetadataProvider)
                        .HubPathInfo(mappingContext.HubPathInfo)
                        .From(fromEntity)
                        .To(mappedEntity)
                        .Direction(Direction.None)
                        .DisableResolveTo(mappingContext.DisableResolveTo)
                        .LocalMapping(_mapping.Mappings())
                        .Task(mappingContext.Task)
                        .Map()
                        .RegisterMapHub()))
                    {
                        ThreadContext<RuntimeContext>.Current.Map(localContext);
                    }
                }
            }

            checkUnMatched(mappingContext, matchMode, matchedEntities);
        }

        private void checkUnMatched(IRuntimeMappingContext mappingContext, MatchMode matchMode, List<EntityData> matchedEntities)
        {
            if (matchMode == MatchMode.RemoveUnMatched && matchedEntities.Any())
            {
                var entitiesToRemove = new List<EntityData>();
                foreach (var entity in mappingContext.To.Entities(To.Name))
                {
                    if (!matchedEntities.Any(to => ConditionEvaluator.Evaluate(
                        new MatchCondition().Path(_mapping.Match().Attribute()), entity,
                        to)))
                    {
                        entitiesToRemove.Add(entity);
                    }
                }

                if (entitiesToRemove.Any())
                {
                    entitiesToRemove.ForEach(ent => { mappingContext.To.Remove(To.Name, ent); });
                }
            }
        }

        /// <summary>
        /// For a multi-part path, walks or creates each entity segment and returns the last one. It
        /// returns null if any segment is not an entity attribute or its definition cannot be
        /// found. New segments take the parent's partition.
        /// </summary>
        private EntityData defaultToPath(IRuntimeMappingContext mappingContext, EntityData entityData, ICompiledEntityDef compiledEntityDef, string path,
            string toEntityDef)
        {
            EntityData subEntity = null;
            if (ObjectNameHelper.IsMultiPartName(path))
            {
                //Get the namespace attribute and create if not available
                var paths = ObjectNameHelper.GetNamedParts(path);
                var currentEntityDef = compiledEntityDef;
                for (var i = 0; i < paths.Length; i++)
                {
                    if (currentEntityDef == null)
                    {
                        return null;
                    }

                    var attribute = currentEntityDef.GetAttribute(paths[i]);
                    if (attribute == null || attribute.DataType != EntityAttributeDataType.Entity)
                    {
                        return null;
                    }

                    subEntity = entityData.Entity(attribute.Name);
                    if (subEntity == null)
                    {
                        subEntity = new EntityData(attribute.LinkedEntityDefName).PartitionId(entityData.PartitionId());
                        using (var filterContext = new FillDefaultsContext(entityData, attribute, fillChildren: false))
                        {
                            mappingContext.FillDefaults(subEntity, filterContext);
                        }
                        entityData.Add(attribute.Name, subEntity, EntityAttributeDataItemState.SuppressFilter);
                    }
                    currentEntityDef = resolveEntityDef(mappingContext, attribute.LinkedEntityDefName);
                    entityData = subEntity;
                }
            }
            else
            {
                // Use the Master ContextFactory created by the "container" which was created by the "web application"
                // as a first choice for creation of a new instance of the entity since it takes into consideration the
                // behaviors as specified in the MVC project web.config.  Default behaviors include 'Minimal Runtime' which
                // suppresses nested creation of entities based on the default values marked as required ensuring the runtime
                // is optimized for memory with minimal processing.  If not found, we will create a default container.
                var masterContextFactory = mappingContext.ContextFactory?.Container as ICreateDefaultEntity;
                // Use the master "Container" software to instantiate the default content which takes into consideration various settings
                // based on the Platform Behavior Patterns defined in each of the application's web.config file.
                if (masterContextFactory != null)
                {
                    // The container may return null, and the fallback below covers that case.
                    subEntity = masterContextFactory.CreateDefaultEntity(null, toEntityDef, null, true, true, false, true, true);
                }

                // If we did not find a master container, we will instantiate the default a different way with default behaviors
                if (subEntity == null)
                {
                    // With no container, the entity is created with the target's partition and
                    // defaults are filled without creating child entities.
                    var toAttribute = compiledEntityDef.GetAttribute(To.Name);
                    subEntity = new EntityData(toEntityDef).PartitionId(entityData.PartitionId());
                    using var filterContext = new FillDefaultsContext(entityData, toAttribute, fillChildren: false);
                    mappingContext.FillDefaults(subEntity, filterContext);
                }

                // The new entity is added under To.Name, not under the full path.
                entityData.Add(To.Name, subEntity, EntityAttributeDataItemState.SuppressFilter);
            }

            return subEntity;
        }

        /// <summary>
        /// Removes target items whose counterpart is no longer present on the source, and records a
        /// removed-link entry for each one. This only happens when at least one current target item
        /// has an Id above zero.
        /// </summary>
        private void processRemovedEntities(IRuntimeMappingContext mappingContext, string attributeName)
        {
            var currentEntity = mappingContext.To;
            var currentEntities = currentEntity.Entities(this.To.Name);
            if (currentEntities != null)
            {
                if (currentEntities.Where(r => r.Id() > 0).Count() > 0)
                {
                    var query = new Query().EntityDef("alnevan_Core.alnevan_RemovedLink")
                        .EntityRange(mappingContext.From.Entities("_RemovedLink").Select(e => e.Id()).ToArray());
                    var links = mappingContext.Query(query);
                    foreach (var removedItem in mappingContext.RemovedEntities.Where(item =>
                        item.AttributeName == attributeName))
                    {
                        // Forward removal uses the parent id as the target to remove and the
                        // removed id as the source to check; the reverse direction swaps the two.
                        var idToRemove = mappingContext.RemoveEntityDirection == RemoveEntitySource.Parent
                            ? removedItem.ParentEntityId
                            : removedItem.RemovedEntityId;
                        var idToCheck = mappingContext.RemoveEntityDirection == RemoveEntitySource.Parent
                            ? removedItem.RemovedEntityId
                            : removedItem.ParentEntityId;
                        // Nothing is removed if the source still holds the entity being checked.
                        if (!mappingContext.From.Entities(From.Name).Any(entity => entity.Id() == idToCheck))
                        {
                            var entityToRemove = currentEntity.Entities(To.Name)
                                .FirstOrDefault(entity => entity.Id() == idToRemove);
                            if (entityToRemove != null)
                            {
                                currentEntity.Remove(To.Name, entityToRemove);
                                var removedLink = links.FirstOrDefault(removed =>
                                    removed.Entity("Removed")?.Id() == idToCheck);
                                // The removed-link entry is only written when a stored RemovedLink
                                // for the checked entity exists; RemovedBy may be null.
                                if (removedLink != null)
                                {
                                    addRemovedLink(removedLink.Entity("RemovedBy"), currentEntity, entityToRemove);
                                }
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Records at most one entry per removed entity Id. The timestamp is in UTC.
        /// </summary>
        private void addRemovedLink(EntityData contact, EntityData currentEntity, EntityData removedData)
        {
            if (!currentEntity.Entities("_RemovedLink").Any(link =>
                    link.Entity("Removed").Id() == removedData.Id()))
            {
                var linkData = new EntityData("alnevan_Core.alnevan_RemovedLink");
                linkData.PartitionId(currentEntity.PartitionId());
                linkData.Add("Removed", removedData, EntityAttributeDataItemState.SuppressFilter);
                if (contact != null)
                {
                    linkData.Add("RemovedBy", contact, EntityAttributeDataItemState.SuppressFilter);
                }
                linkData.DateTime("RemovedDateTime", DateTime.UtcNow);
                currentEntity.Add("_RemovedLink", linkData, EntityAttributeDataItemState.SuppressFilter);
            }
        }
        #endregion
    }
}
