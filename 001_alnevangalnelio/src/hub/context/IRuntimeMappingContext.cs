/*
 * Extends the runtime context for mapping one entity onto another: source and target, direction,
 * map definition, mappings, filters, assignments and removal tracking, plus an event that
 * subscribers can observe. Filters and assignments are evaluated through methods on the context
 * itself, optionally against a given entity and path. It does not derive from the directive
 * context, so its Entries, IsMetadataContext and EntityDataMetadatas are its own members.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entityevents;
using alnevan.galnelio.hub.mapping;

namespace alnevan.galnelio.hub.context {
  public interface IRuntimeMappingContext: IRuntimeContext, IDisposable, IMappingFactoryProvider {
    /// <summary>
    /// An event holds references to its handlers, so subscribers stay reachable while the context
    /// lives unless they unsubscribe.
    /// </summary>
    event Action<MapEntityEventData> MapEntityEvent;

    EntityData From { get; }
    EntityData To { get; set; }
    long? ToPartitionId { get; }
    EntityData HubParent { get; }
    definition.directive.Direction Direction { get; }
    bool PersistMap { get; }
    bool PersistTo { get; }
    bool DisableResolveTo { get; }
    string Task { get; }
    int NestingLevel { get; }
    IEnumerable<definition.assignment.Assignment> Assignments { get; }
    IEnumerable<Mapping> Mappings { get; }
    IEnumerable<MappingFilter> Filters { get; }
    MapDef MapDef { get; }
    string MapDefName { get; }
    List<RemovedEntityInfo> RemovedEntities { get; set; }
    RemoveEntitySource RemoveEntityDirection { get; set; }
    Merge Merge { get; }
    string FromEntityDef { get; }
    string ToEntityDef { get; }
    string MappingExcludes { get; set; }
    bool DisableAutoMapDef { get; }
    Func<string, IEnumerable<EntityData>, EntityData> MultipleMatchResolver { get; }
    /// <summary>
    /// Declared new, hiding an inherited member of the same name; callers typed to this interface
    /// get this resolver.
    /// </summary>
    new Func<string, ICompiledEntityDef> EntityDefResolver { get; }
    EntityData TokenSource { get; }
    string TokenSourceEntityDef { get; }
    IEnumerable<Entry> Entries { get; }
    /// <summary>
    /// Redeclares the inherited EntityDatas with the same type, hiding it.
    /// </summary>
    EntityData[] EntityDatas { get; }

    IRuntimeMappingContext Entry(Entry entry);
    bool EvaluateMappingFilters(Mapping mapping, ICompiledEntityDef toEntityDef, EntityData entityData = null, string currentPath = null);
    bool EvaluateMappingFromItemsCondition(Mapping mapping, EntityData fromEntity);
    bool EvaluateAssignment(definition.assignment.Assignment assignment, EntityData entityData = null, string currentPath = null);
    MapDef ResolveMapDef(IRuntimeMappingContext context, string mapDefName = null);
    bool IsMetadataContext { get; }
    EntityDataMetadata[] EntityDataMetadatas { get; }
  }
}
