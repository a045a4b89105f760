/*
 * Builds and applies the pieces a hub mapping run needs. A MapDef comes from the mapping context,
 * or is generated by matching attribute names between a source and a target entity definition,
 * with restricted and excluded names filtered out. Mappings and assignments are then gated by
 * their AppliesWhen rule against the target entity, and dotted attribute paths are resolved across
 * linked definitions. InvolvedCache keeps one canonical instance per entity id while entity trees
 * are walked, merging or swapping duplicate instances into their parents and recording which
 * attributes changed. The remaining types are a property-backed navigation record, an index-key
 * filter over child items, and a converter from data views to LogInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.dictionary; 
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.utility;
using alnevan.galnelio.property;
using alnevan.galnelio.culture;
using alnevan.galnelio.dataview;

namespace alnevan.galnelio.hub
{
    public static class MappingFactoryHelper
    {
        public static EntityDefAttribute ManufactureEntityDefAttribute(string path, EntityAttributeDataType dataType)
        {
            return new EntityDefAttribute()
            {
                Name = path,
                DataType = dataType
            };
        }
        /// <summary>
        /// Does nothing when parentEntity is null. The root is inherited rather than recomputed: if
        /// A has no HubRoot and B is a child of A, B gets HubRoot = A; a grandchild C of B then
        /// reads B's HubRoot and also gets A.
        /// </summary>
        public static void SetHubParent(EntityData entity, EntityData parentEntity)
        {
            if (parentEntity != null)
            {
                var hubRoot = parentEntity.HasAttribute("HubRoot", true) && !parentEntity.IsEmpty("HubRoot") ? parentEntity.Entity("HubRoot") : parentEntity;

                entity.Add("HubParent", parentEntity, state: EntityAttributeDataItemState.Added);
                entity.Add("HubRoot", hubRoot, state: EntityAttributeDataItemState.Added);
            }
        }
        /// <summary>
        /// Whatever the context resolves always wins. A mapping is generated only when the context
        /// yields nothing and ShouldAutoMap allows it, so the result can still be null.
        /// </summary>
        public static MapDef ResolveMapDef(IRuntimeMappingContext mappingContext)

        {        
            var mapDef = mappingContext.ResolveMapDef(mappingContext);
            if (mapDef == null && ShouldAutoMap(mappingContext))
            {
                mapDef = AutoCreateMapDef(mappingContext);
            }
            return mapDef;
        }
        /// <summary>
        /// Owner-reference mappings are placed first and the whole list is then reversed, so they
        /// end up last. Example: [a(owner), b, c(owner), d] becomes [a, c, b, d] and then [d, b, c,
        /// a]. Mappings with an empty From or an unknown source attribute count as non-owner.
        /// </summary>
        public static List<Mapping> ReorderMappings(ICompiledEntityDef def, IEnumerable<Mapping> mappings)
        {
            var ownerMappingsFirst = mappings.Where(m => !string.IsNullOrEmpty(m.From())).Where(m =>
            {
                var attrDef = def.GetAttribute(m.From());
                if (attrDef == null) return false;
                return attrDef.ReferenceType == EntityReferenceType.Owner;
            }).ToList();
            // Except has set semantics, so a mapping that appears twice among the non-owner ones
            // is kept only once.
            var otherMappings = mappings.Except(ownerMappingsFirst);

            ownerMappingsFirst.AddRange(otherMappings);
            ownerMappingsFirst.Reverse();
            return ownerMappingsFirst;
        }
        /// <summary>
        /// Auto-mapping is refused when it is disabled, when a Current-direction context already
        /// has mappings, when a BindingSource context has assignments, or when a None-direction
        /// context has any assignments collection, even an empty one. Otherwise it is allowed: for
        /// example, Direction.Current with Mappings null returns true.
        /// </summary>
        public static bool ShouldAutoMap(IRuntimeMappingContext mappingContext)
        {
            if (mappingContext.DisableAutoMapDef)
            {
                return false;
            }
            if (mappingContext.Direction == Direction.Current &&
                mappingContext.Mappings?.Count() > 0)
            {
                return false;
            }
            if (mappingContext.Direction == Direction.Current &&
                mappingContext.Mappings != null &&
                mappingContext.Mappings.Count() > 0)
            {
                return false;
            }
            if (mappingContext.Direction == Direction.BindingSource &&
                mappingContext.Assignments?.Count() > 0)
            {
                return false;
            }
            return !(mappingContext.Direction == Direction.None &&
                     mappingContext.Assignments != null);
        }
        static HashSet<string> _restrictedHubAttributes = new HashSet<string>()
        {
            "HubPath",
            "HubTask",
            "HubTasks",
            "HubMap",
            "HubParent",
            "HubRoot",
            "ProcessedTargets",
            "ProcessedSource", 
            "LineageSource", 
        };
        /// <summary>
        /// Map-level attributes that are likewise never copied by name.
        /// </summary>
        static HashSet<string> _restrictedMapAttributes = new HashSet<string>()
        {
            "Workflows",
            "Source", 
            "LineageSource", 
            "PortableView",
            "DomainPartition", 
            "Partition",
            "PreviewStatusId"
        };

        /// <summary>
        /// An attribute is excluded if its name is in either restricted set or in the caller's
        /// exclude set. A null exclude set is tolerated.
        /// </summary>
        public static bool EntityDefAttributeIsExcluded(IRuntimeMappingContext mappingContext, EntityDefAttribute entityDefAttribute, HashSet<string> mappingExcludes)
        {
            var excluded = false;
            if (_restrictedHubAttributes.Contains(entityDefAttribute.Name) ||
                _restrictedMapAttributes.Contains(entityDefAttribute.Name) ||
                mappingExcludes?.Contains(entityDefAttribute.Name) == true)
            {
                excluded = true;
                return excluded;
            }

            return excluded;
        }
        /// <summary>
        ///  FromEntityDef - an entity def name (optional for compile time MapDef resolution, meant for run time MapDef resolution)
        /// </summary>
        /// <param name="mappingContext"></param>
        /// <returns></returns>
        /// <exception cref="PlatformException"></exception>
        public static MapDef AutoCreateMapDef(IRuntimeMappingContext mappingContext)

        {
            // The generated MapDef holds only name-to-same-name mappings and may end up empty.
            var autoMapDef = new MapDef();
            var toEntityDefName = mappingContext.ToEntityDef;

             // Without a target definition name there is nothing to match against, so this throws
             // instead of returning null.
             if (string.IsNullOrEmpty(toEntityDefName))
             {
             	throw new PlatformException("toEntityDef required when a MapDef has not been defined");
             }

            // The source definition is looked up in the context's own defs first. The target at
            // 145 tries the resolver first.
            var fromDef = ResolveEntityDef(mappingContext,  mappingContext.FromEntityDef);

            var toDef = ResolveEntityDef(mappingContext, toEntityDefName, true);
      
            HashSet<string> mappingExcludeHash = null;
            if (mappingContext.MappingExcludes != null)
            {
                 mappingExcludeHash= new HashSet<string>();
                // The exclude list is comma separated, and entries are trimmed with empty entries
                // dropped, so "Name, Code,,Id" yields {Name, Code, Id}.
                foreach (var exclude in mappingContext.MappingExcludes.Split(new[] {',',},
                             StringSplitOptions.RemoveEmptyEntries))
                {
                    mappingExcludeHash.Add(exclude.Trim());
                }
            }
            if (toDef.Definition != null)
            {
                // The target definition's default mapping excludes are merged into the same set,
                // which is created here when the context supplied none.
                if (toDef.Definition.DefaultMappings?.Excludes() != null)
                {
                    if (mappingExcludeHash == null)
                    {
                        mappingExcludeHash = new HashSet<string>();
                    }
                    foreach (var exclude in toDef.Definition.DefaultMappings.Excludes())
                    {
                        if (!mappingExcludeHash.Contains(exclude.Path()))
                        {
                            mappingExcludeHash.Add(exclude.Path().Trim());
                        }
                    }
                }
            }

            // Attributes are matched by name only. A source attribute with no same-named target
            // attribute is skipped.
            foreach (var fromAttributeName in fromDef.GetAttributeNames())
            {
                var toEntityDefAttribute = toDef.GetAttribute(fromAttributeName);
                if (toEntityDefAttribute == null)
                {
                    continue;
                }


                // A name already mapped explicitly to the same target attribute is not generated a
                // second time.
                if (mappingContext.Mappings?.Any(m => m.From() == fromAttributeName && m.To() == toEntityDefAttribute.Name) == true)
                {
                    continue;
                }


                if (EntityDefAttributeIsExcluded(mappingContext, toEntityDefAttribute, mappingExcludeHash))
                {
                    continue;
                }

                // Targets of these three types are never written by auto-mapping. The continue
                // inside the switch moves on to the next attribute.
                switch (toEntityDefAttribute.DataType)
                {
                    case EntityAttributeDataType.AutoNumber:
                    case EntityAttributeDataType.TextTokenized:
                    case EntityAttributeDataType.AutoSequence:
                        continue;
                    default:
                        break;
                }
                // From and To are both the source name, which equals the target name because the
                // lookup at 177 is by that name.
                var mapping = new Mapping().From(fromAttributeName).To(fromAttributeName);
                autoMapDef.Mapping(mapping);
            }
            return autoMapDef;
        }

        /// <summary>
        /// When AppliesWhen() has not been set (AppliesWhenType.Always), the mapping always applies,
        /// which keeps the most permissive behaviour for existing code.
        /// Otherwise the mapping applies when the target is empty (Empty) or not empty (NotEmpty).
        /// </summary>
        /// <param name="mapping"></param>
        /// <param name="mappingContext"></param>
        /// <returns></returns>
        public static bool IsAppliesWhenMet(Mapping mapping, IRuntimeMappingContext mappingContext)
        {
            // Callers expect a mapping without appliesWhen set to be applied.
            if (mapping.AppliesWhen() == AppliesWhenType.Always)
            {
                return true;
            }

            // Emptiness is checked on the context's To entity at the mapping's target path, and
            // only once the Always case has been ruled out.
            var toIsEmpty = mappingContext.To.IsEmpty(mapping.To(), true);
            if (mapping.AppliesWhen() == AppliesWhenType.Empty && toIsEmpty)
            {
                return true;
            }


            // Empty with a filled target falls through to here and returns false. Any AppliesWhen
            // value other than Always, Empty or NotEmpty also returns false.
            return mapping.AppliesWhen() == AppliesWhenType.NotEmpty && !toIsEmpty;
        }

        /// <summary>
        /// Same gate as the Mapping overload, evaluated on the assignment's target path.
        /// </summary>
        public static bool IsAppliesWhenMet(Assignment assignment, IRuntimeMappingContext mappingContext)
        {
            if (assignment.AppliesWhen() == AppliesWhenType.Always)
            {
                return true;
            }

            var toIsEmpty = mappingContext.To.IsEmpty(assignment.To(), true);
            if (assignment.AppliesWhen() == AppliesWhenType.Empty && toIsEmpty)
            {
                return true;
            }


            return assignment.AppliesWhen() == AppliesWhenType.NotEmpty && !toIsEmpty;
        }

        /// <summary>
        /// With resolverPrimary the context's EntityDefResolver is tried first, then the context's own entity defs.
        /// Otherwise the context's own entity defs are tried first, then the EntityDefResolver.
        /// </summary>
        /// <param name="mappingContext"></param>
        /// <param name="entityDefName"></param>
        /// <param name="resolverPrimary"></param>
        /// <returns></returns>
        public static ICompiledEntityDef ResolveEntityDef(IRuntimeMappingContext mappingContext, string entityDefName, bool resolverPrimary = false)
        {
            // Returns null when neither the resolver nor the context's own defs know the name.
            ICompiledEntityDef resolved = null;
            if (resolverPrimary)
            {

                if (mappingContext.EntityDefResolver != null)
                {
                    resolved = mappingContext.EntityDefResolver(entityDefName);
                }

                if (resolved == null)
                {
                    resolved = mappingContext.GetEntityDef(entityDefName);
                }
            }
            else
            {
                resolved = mappingContext.GetEntityDef(entityDefName);
                if (resolved == null && mappingContext.EntityDefResolver != null)
                {
                    resolved = mappingContext.EntityDefResolver(entityDefName);
                }
            }
            return resolved;
        }
        /// <summary>
        /// Returns the attribute definition at the end of a path, or null. A path without dots is a
        /// plain lookup on entityDef, and in that case the resolver and current are not used.
        /// </summary>
        public static EntityDefAttribute ResolveAttributeDefinition(IRuntimeMappingContext mappingContext, ICompiledEntityDef entityDef, string path, Func<string, ICompiledEntityDef> entityDefResolver = null, EntityData current = null)
        {
            if (string.IsNullOrEmpty(path) || entityDef == null)
            {
                return null;
            }
            
            if (entityDefResolver == null)
            {
                // When no resolver is passed, linked definitions are looked up through the
                // context's own defs.
                entityDefResolver = mappingContext.GetEntityDef;
            }
            
            // Every segment except the last must be an Entity-typed attribute, whose
            // LinkedEntityDefName gives the definition for the next segment. For example,
            // "Customer.Address.City" walks from Customer's linked def to Address's linked def and
            // returns City. A missing or non-entity middle segment gives null.
            if (path.Contains("."))
            {
                var segments = path.Split('.');
                var currentEntityDef = entityDef;
                for (var i = 0; i < segments.Length; i++)
                {
                    var segment = segments[i];
                    var attrDef = currentEntityDef.GetAttribute(segment);
                    if (attrDef != null && attrDef.DataType == EntityAttributeDataType.Entity)
                    {
                        // An Entity-typed attribute in the final segment is returned itself,
                        // without resolving its linked definition.
                        if (i == segments.Length - 1)
                        {
                            return attrDef;
                        }
                        currentEntityDef = entityDefResolver(attrDef.LinkedEntityDefName);
                        if (currentEntityDef == null)
                        {
                            return null;
                        }

                        // When instance data is supplied, the definition is refined to the actual
                        // linked entity's EntityDef, and the walk follows that data. This lets a
                        // concrete instance override the declared link. If the data has no entity
                        // at that segment, the declared linked def stays in use.
                        if (current != null)
                        {
                            EntityData entityData = null;
                            // DomainPartition is not read from the attribute. It is fetched
                            // through the context by the current entity's partition id.
                            if (segments[i] == "DomainPartition")
                            {
                                entityData = mappingContext.GetDomainPartitionEntityData(current.PartitionId());
                            }
				else
                            {
                                entityData = current.Entity(segments[i]);
                            }

                            if (entityData != null)
                            {
                                currentEntityDef = entityDefResolver(entityData.EntityDef());
                                current = entityData;
                            }
                        }

                        continue;
                    }
                    else
                    {
                        // On the last segment a non-entity attribute is returned, and a missing
                        // one returns null, since attrDef is null here.
                        if (i == segments.Length - 1)
                        {
                            return attrDef;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }

                return null;
            }
            return entityDef.GetAttribute(path);
        }
    }
    /// <summary>
    /// Caches one InvolvedEntity per entity id and, separately, the attribute names recorded as
    /// modified per id.
    /// </summary>
    public class InvolvedCache
    {
        Dictionary<long, InvolvedEntity> _involvedEntities;

        MultiValueDictionary<long, string> _modified;

        public InvolvedCache()
        {
            _involvedEntities = new Dictionary<long, InvolvedEntity>();
            _modified = new MultiValueDictionary<long, string>();
        }
        /// <summary>
        /// Only the involved entities are cleared. Modified-attribute records remain.
        /// </summary>
        public void Clear()
        {
            _involvedEntities.Clear();
        }
        /// <summary>
        /// Static, so it applies to every cache. It is passed through to Exchange when a duplicate
        /// instance is swapped in a parent.
        /// </summary>
        public static bool CompareInstances = true;
        /// <summary>
        /// Each call starts a fresh visited set. Modified flags are computed once for the whole
        /// tree, and only when unmodified children are to be cleared.
        /// </summary>
        public void Involve(InvolvedEntityState state, bool involveChildEntities, EntityData entity, EntityData parentEntity = null, string attributeName = null, HashSet<EntityData> newlyInvolved = null, bool clearUnmodifiedChildren = false)
        {
            var allInvolvedEntities = new HashSet<EntityData>();
            var allModifiedFlags = clearUnmodifiedChildren ? EntityTree.GetAllModifiedFlags(entity) : new Dictionary<EntityData, bool>();
            involve(state, involveChildEntities, entity, allInvolvedEntities, allModifiedFlags, parentEntity, attributeName, newlyInvolved, clearUnmodifiedChildren);
        }
        void involve(InvolvedEntityState state, bool involveChildEntities, EntityData entity, 
            HashSet<EntityData> allInvolved, 
            Dictionary<EntityData, bool> allModifiedFlags, 
            EntityData parentEntity = null, 
            string attributeName = null, HashSet<EntityData> newlyInvolved = null, bool clearUnmodifiedChildren = false)
        {
            // The current hub instance can veto involvement of this entity under this parent and
            // attribute. With no current hub, the walk proceeds.
            if (HubInstance.Current?.ShouldInvolve(parentEntity, attributeName, entity) == false)
            {
                return;
            }
            // The visited set stops cycles and repeated visits within one call.
            if (allInvolved.Contains(entity))
            {
                return;
            }
            allInvolved.Add(entity);
            var entityId = entity.Id();

            // important: obtain attribute entity collection not first, but before the clear all would clear the child entities

            IEnumerable<EntitiesOfAttribute> childEntities = involveChildEntities ? entity.GetAllEntitiesByAttribute() : null;

            // Entities with id 0 are only flagged and are never cached, but their children are
            // still walked below.
            if (entityId == 0)
            {
                entity.ShouldInvolve = true;
            }
            else
            {
                // An entity flagged as unmodified in the tree and without an explicit initial
                // value is cleared. This is why the children are captured at 399 first.
                if (clearUnmodifiedChildren && (allModifiedFlags.ContainsKey(entity)))
                {
                    if (!allModifiedFlags[entity] && !entity.HadExplicitInitialValue)
                    {
                        entity.ClearAll();
                    }
                }
                InvolvedEntity previousInvolved = null;
                // For an id that is already cached, the cached instance stays canonical. A
                // different instance under a parent is joined into it when its instance id is
                // higher, or when the ids are equal and the node is modified. The parent's
                // attribute is then pointed back at the cached instance. Example: cached instance
                // id 3, incoming id 5, so 5 is joined into 3 and exchanged. A different instance
                // with no parent changes nothing.
                if (_involvedEntities.TryGetValue(entityId, out previousInvolved))
                {
                    if (!ReferenceEquals(previousInvolved.Entity, entity))
                    {
                        if (parentEntity != null)
                        {
                            {
                                if (entity.InstanceId() > previousInvolved.Entity.InstanceId() ||
                                    (previousInvolved.Entity.InstanceId() == entity.InstanceId() && entity.IsNodeModified))
                                {
                                    previousInvolved.Entity.Join(entity, false, AttributeState.Unchanged, true, false);
                                }

                                parentEntity.Exchange(attributeName, entity, previousInvolved.Entity, CompareInstances);
                            }
                        }
                    }
                    else
                    {
                        // Re-involving the same instance only updates its state.
                        previousInvolved.SetState(state);
                    }
                }

                else
                {
                    // A first sighting is cached and reported to the caller through newlyInvolved.
                    _involvedEntities.Add(entityId, new InvolvedEntity(state, entity));
                    newlyInvolved?.Add(entity);
                }
            }
            // Removed items and children already flagged ShouldInvolve are skipped. A child's own
            // children are walked only when the child is Filled, and the current entity is passed
            // as parent so that Exchange can target the right attribute.
            if (involveChildEntities)
            {
                foreach (var eoa in childEntities)
                {
                    var decendants = eoa.EntityDatas;
                    for (int i = 0; i < decendants.Length; i++)
                    {
                        var child = eoa.EntityDatas[i];
                        if (eoa.States[i] != EntityAttributeDataItemState.Removed)
                        {
                            if (!child.ShouldInvolve)
                            {
                                involve(state, child.Filled(), child, allInvolved, allModifiedFlags, entity,
                                    eoa.AttributeName, newlyInvolved, clearUnmodifiedChildren);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns null for an id that is not cached.
        /// </summary>
        public InvolvedEntity GetInvolved(long entityId)
        {
            InvolvedEntity involved = null;
            _involvedEntities.TryGetValue(entityId, out involved);
            return involved;
        }

        public bool IsInvolved(long entityId)
        {
            return _involvedEntities.ContainsKey(entityId);
        }
        /// <summary>
        /// Unconditionally replaces any cached entry with this instance in Marked state, with no
        /// join.
        /// </summary>
        public void ExchangeOrSet(EntityData entityData)
        {
            _involvedEntities[entityData.Id()] = new InvolvedEntity(InvolvedEntityState.Marked, entityData);
        }      
        /// <summary>
        /// Modifications are recorded only for ids that are already involved. Other ids are ignored
        /// without error.
        /// </summary>
        public void SetModified(long entityId, IEnumerable<string> modifiedAttributeNames)
        {
            if (_involvedEntities.ContainsKey(entityId))
            {

                foreach (var attr in modifiedAttributeNames)
                {
                    _modified.Add(entityId, attr);
                }
            }
        }   
        public bool IsModified(long entityId, string attributeName)
        {
            return _modified.Exists(entityId, attributeName);
        }
  
        /// <summary>
        /// For a composite path, the path is resolved from entityData and the last segment's name
        /// is checked on every resolved entity. For "Order.Lines.Amount", "Amount" is looked up for
        /// each resolved entity id, and one hit is enough. A simple name is checked on entityData's
        /// own id.
        /// </summary>
        public bool IsModified(EntityData entityData, string attributePath)
        {
            if (ObjectNameHelper.IsCompositeName(attributePath))
            {
                bool isModified = false;
                var attributeName = ObjectNameHelper.GetLastSegment(attributePath);
                entityData.Resolve(attributePath, resolved =>
                {
                    foreach (var r in resolved)
                    {
                        if (_modified.Exists(r.Id(), attributeName))
                        {
                            isModified = true;
                            return;
                        }
                    }
                }, true);
                return isModified;
            }
            else
            {
                return _modified.Exists(entityData.Id(), attributePath);
            }
        }
        /// <summary>
        /// Lazily yields the cached entities with the given definition name. Changing the cache
        /// while this is being enumerated makes the Dictionary enumerator throw.
        /// </summary>
        public IEnumerable<EntityData> GetInvolvedByEntityDef(string entityDefName)
        {
            foreach (var involved in _involvedEntities)
            {
                if (involved.Value.Entity.EntityDef() == entityDefName)
                {
                    yield return involved.Value.Entity;
                }
            }
        }
    }
    /// <summary>
    /// Pairs an entity instance with the state it was involved with. Only the state can change
    /// after construction.
    /// </summary>
    public class InvolvedEntity
    {
        ///The state with which the entity is involved

        public InvolvedEntityState State { get; protected set; }
        /// The involved entity
        public EntityData Entity { get; protected set; }
        public InvolvedEntity(InvolvedEntityState state, EntityData entity)
        {
            State = state;
            Entity = entity;
        }
        public void SetState(InvolvedEntityState state)
        {
            State = state;
        }
    }

    /// <summary>
    /// Fluent accessors over the property collection under fixed keys. Each setter returns this, so
    /// calls can be chained.
    /// </summary>
    public class ItemNavigate : Propertied

    {

      public string DomainKey()
      {
        return Properties.String("DomainKey");
      }
      public ItemNavigate DomainKey(string domainKey)
      {

        Properties.String("DomainKey", domainKey);
        return this;
      }
      public string DomainCode()
      {
        return Properties.String("DomainCode");
      }
      public ItemNavigate DomainCode(string domainCode)
      {

        Properties.String("DomainCode", domainCode);
        return this;
      }
      public string Action()
      {
        return Properties.String("Action");
      }
      public ItemNavigate Action(string action)
      {

        Properties.String("Action", action);
        return this;
      }
      public long? EntityId()
      {
        // Reads with a default, so an unset EntityId comes back as the default value rather than
        // failing.
        return Properties.LongOrDefault("EntityId");
      }
      public ItemNavigate EntityId(long? entityId)
      {

        Properties.Long("EntityId", entityId);
        return this;
      }

        public static class Names
        {
            public const string ItemNavigate = "ItemNavigate";

        }
        /// <summary>
        /// A new instance is created under the ItemNavigate name. The other constructor wraps an
        /// existing collection.
        /// </summary>
        public ItemNavigate(): base(Names.ItemNavigate)
        {
        }
        public ItemNavigate(PropertyCollection properties): base (properties)
        {
            
        }
    }
 
    /// <summary>
    /// Selects the items under a path on one entity whose index keys are in a given set.
    /// </summary>
    public class ItemsContext
    {
        EntityData _entityData;
 
        public HashSet<Guid> ItemIndexKeys { get; private set; }
        public Guid? ItemTargetIndexKey { get; private set; }
        /// <summary>
        /// Reads the entity's id on each access, so it needs a non-null entity even though
        /// ItemEntities tolerates null.
        /// </summary>
        public long ParentId { get => _entityData.Id(); }
        public string ItemsPath { get; private set; }
        public ItemsContext(string itemsPath, IEnumerable<Guid> itemIndexKeys, EntityData entityData):this(itemsPath, itemIndexKeys, null, entityData)
        {
            
        }

        public ItemsContext(string itemsPath, IEnumerable<Guid> itemIndexKeys, Guid? itemTargetIndexKey, EntityData entityData)
        {
            _entityData = entityData;
            ItemsPath = itemsPath;
            // Keys are copied into a set, and a null key list becomes an empty set, so no items
            // match.
            ItemIndexKeys = itemIndexKeys != null ? new HashSet<Guid>(itemIndexKeys) : new HashSet<Guid>();
            ItemTargetIndexKey = itemTargetIndexKey;
        }
        /// <summary>
        /// The path is re-resolved on each enumeration. Items without an IndexKey are compared as
        /// Guid.Empty. ItemTargetIndexKey plays no part in the filter.
        /// </summary>
        public IEnumerable<EntityData> ItemEntities
        {
            get
            {
                if (_entityData == null)
                    yield break;
                var items = _entityData.ResolveEntities(ItemsPath);
                foreach (var item in items)
                {
                    if (ItemIndexKeys?.Contains(item.IndexKey()??Guid.Empty) == true)
                    {
                        yield return item;
                    }
                }
            }
        }
    }    
    public static class LegacyExtensions
    {
        /// <summary>
        /// Builds a LogInfo from the view's label and query. Each column's data source path, with
        /// its first segment removed, becomes a field with dots turned into underscores. Example:
        /// "Src.Customer.Name" gives path "Customer.Name" and name "Customer_Name".
        /// </summary>
        public static LogInfo ToLogInfo(this DataView dataView, bool translateDataFunctions = true)
        {
            var logInfo = new LogInfo()
              .Label(dataView.Label);

            var query = dataView.DataSource.ToQuery(translateDataFunctions);
            // Explicits are cleared first and then replaced at 681 by exactly the collected column
            // paths.
            query.ClearExplicits();
            logInfo.Query(query);
            var hash = new HashSet<string>();

            foreach (var column in dataView.Columns)
            {

                var fieldPath = column.DataSourceField.FromDataSourcePath();
                if (!string.IsNullOrEmpty(fieldPath))
                {
                    hash.Add(fieldPath);
                    var logOutputField = new FieldDef().Label(column.HeaderLabel).Name(fieldPath.Replace('.','_')).Path(fieldPath);
                    // The type is looked up by the column's full DataSourceField, not by the
                    // trimmed path.
                    var select = dataView.DataSource?.Select?.FirstOrDefault(s => s.Name == column.DataSourceField);
                    if (select != null)
                    {
                        logOutputField.DataType(select.DataType);
                        if (select.DataType == EntityAttributeDataType.Entity)
                        {
                            logOutputField.LinkedEntityDefName(select.LinkedEntityDef);
                        }
                    }
                    logInfo.FieldDef(logOutputField);

                }


            }
            query.DataExplicits(hash);
            return logInfo;
        }

        /// <summary>
        /// Each data view is configured in place before conversion, so the configuration's views
        /// are modified. The results are built eagerly.
        /// </summary>
        public static IEnumerable<LogInfo> ToLogInfos(this DataViewConfiguration dataViewConfiguration,
            LanguageLayout languageLayout, bool translateDataFunctions = true)
        {
            var infos = new List<LogInfo>();
            foreach (var dataView in  dataViewConfiguration.DataViews)
            {
                DataViewHelper.Configure(dataView, dataViewConfiguration.DataViewsDef, languageLayout);

                var logInfo = dataView.ToLogInfo(translateDataFunctions);
                infos.Add(logInfo);
            }

            return infos;
            
        }

        /// <summary>
        /// Drops everything up to and including the first dot: "a.b.c" gives "b.c". Paths with no
        /// dot, null or empty values are returned unchanged.
        /// </summary>
        public static string FromDataSourcePath(this string dataSourcePath)
        {
            if (string.IsNullOrEmpty(dataSourcePath))
            {
                return dataSourcePath;
            }
            var index = dataSourcePath.IndexOf(".");
            if (index >= 0)
            {
                return dataSourcePath.Substring(index + 1);
            }

            return dataSourcePath;
        }

    }
}
