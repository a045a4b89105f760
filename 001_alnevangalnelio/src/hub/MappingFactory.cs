/*
 * Copies data from a source entity onto a target entity by building chains of typed handlers from
 * mapping and assignment definitions and running them against a runtime mapping context. Map
 * settles the target first. It may follow an upward HubMap link, rejects Up and Current maps that
 * have no target, or creates a new target entity. Where a HubMap already links source and target,
 * it also records which removed entities apply. It then runs definition mappings, definition
 * assignments, and the context's own mappings and assignments, in that order, each time folding
 * every accepted item into one chain through the Create overloads and calling only the chain's
 * head.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.assignment;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.data;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.mapping;
using alnevan.galnelio.utility;
using Boolean = alnevan.galnelio.hub.definition.assignment.Boolean;
using DateTime = alnevan.galnelio.hub.definition.assignment.DateTime;
using MappingHandler = alnevan.galnelio.hub.mapping.MappingHandler;
using Number = alnevan.galnelio.hub.definition.assignment.Number;
using Resolve = alnevan.galnelio.hub.definition.assignment.Resolve;

namespace alnevan.galnelio.hub
{
    public class MappingFactory : IMappingFactory, IMappingHandlerCreator, IAssignmentHandlerCreator
    {
        /// <summary>
        /// Both creator properties return this instance, so callers reach the Create overloads
        /// below through either interface.
        /// </summary>
        public IMappingHandlerCreator MappingCreator
        {
            get { return this; }
        }

        public IAssignmentHandlerCreator AssignmentCreator
        {
            get { return this; }
        }

        /// <summary>
        /// Set once by the constructor; Map works only on the context passed to it and does not
        /// read this property.
        /// </summary>
        public IRuntimeMappingContext MappingContext { get; private set; }

        public MappingFactory (IRuntimeMappingContext mappingContext)
		{
            MappingContext = mappingContext;
        }

        public void Map (IRuntimeMappingContext mappingContext)
        {
            // A missing From throws before anything else, because every later step reads the
            // source entity.
            validateMappingContext(mappingContext);

            // Unless disabled, the first HubMap on the source with Direction Up and a linked To
            // replaces whatever target the caller set, so an upward link takes precedence.
            if (!mappingContext.DisableResolveTo)
            {
                var mapUp = mappingContext.From.Entities("HubMap").FirstOrDefault(e => e.String("Direction") == "Up" && e.Entity("To") != null);
                if (mapUp != null)
                {
                    mappingContext.To = mapUp.Entity("To");
                }
            }

            // Up and Current both need an existing target; only other directions go on to have a
            // target created below.
            if (mappingContext.To == null && mappingContext.Direction == Direction.Up)
            {
                throw new PlatformException("Cannot map up when there is no To target");
            }

            if (mappingContext.To == null && mappingContext.Direction == Direction.Current)
            {
                throw new PlatformException("cannot map Current when there is no To target");
            }

            // The scope is entered with the target as it stands here, which is null when a new
            // target is about to be created inside it.
            using (new MappedEntitiesContext(mappingContext.From, mappingContext.To))
            {
                // The resolved map definition may be null; the definition steps below are then
                // skipped and only the context's own mappings and assignments run.
                var mapDef = MappingFactoryHelper.ResolveMapDef(mappingContext);

                if (mappingContext.To == null)
                {
                    // The new target goes on the hub path's PathWithoutTasks value, with the
                    // context's target entity definition and the context's target partition, or
                    // the source's partition when the context names none.
                    var newEvent = new NewEvent(new HubPath(mappingContext.HubPathInfo.HubPath().PathWithoutTasks()))
                        .EntityDef(mappingContext.ToEntityDef)
                        .PartitionId(mappingContext.ToPartitionId ?? mappingContext.From.PartitionId());

                    var newEntities = ((IRuntimeContext)mappingContext).New(newEvent, true, null);
                    // Only the first created entity becomes the target.
                    mappingContext.To = newEntities[0];

                    // Only a Down map links the newly created target to the hub parent.
                    if (mappingContext.Direction == Direction.Down)
                    {
                        MappingFactoryHelper.SetHubParent(mappingContext.To, mappingContext.HubParent);
                    }
                }

                // Removed entities are looked up only for a saved target (positive id) that is a
                // different entity from the source.
                if (mappingContext.To != null && mappingContext.To.Id() > 0 && mappingContext.To.Id() != mappingContext.From.Id())
                {
                    var oldMapping = mappingContext.From.Entities("HubMap").FirstOrDefault(e => (e.Entity("To") != null) && e.Entity("To").Id() == mappingContext.To.Id());

                    if (oldMapping != null)
                    {
                        // An existing Up link reads removals from the source's side (Parent), and
                        // any other direction reads them from the target's side (Current). For
                        // example, a HubMap with Direction Down selects Current and reads the
                        // target's removed entities, but only when the target has a last remove
                        // instance.
                        mappingContext.RemoveEntityDirection = oldMapping.String("Direction") == "Up" ? RemoveEntitySource.Parent : RemoveEntitySource.Current;

                        switch (mappingContext.RemoveEntityDirection)
                        {
                            case RemoveEntitySource.Parent:
                                if (mappingContext.From.LastRemoveInstance().HasValue)
                                {
                                    mappingContext.RemovedEntities = mappingContext.GetRemovedEntities(mappingContext.From.Id());
                                }
                                break;
                            case RemoveEntitySource.Current:
                                if (mappingContext.To.LastRemoveInstance().HasValue)
                                {
                                    mappingContext.RemovedEntities = mappingContext.GetRemovedEntities(mappingContext.To.Id());
                                }
                                break;
                        }
                    }
                }

                // Definition mappings run before definition assignments, and both run before the
                // context's own mappings and assignments, all against the same target.
                if (mapDef?.Mappings() != null)
                {
                    mapMappings(mappingContext, mapDef.Mappings());
                }

                if (mapDef != null && (mapDef.Assignments()?.Any() ?? false))
                {
                    mapAssign(mappingContext, mapDef.Assignments());
                }

                if (mappingContext.Mappings?.Any() ?? false)
                {
                    mapMappings(mappingContext, mappingContext.Mappings);
                }

                // Unlike the mappings above, context assignments are passed on even when empty;
                // mapAssign then builds no chain and does nothing.
                if (mappingContext.Assignments != null)
                {
                    mapAssign(mappingContext, mappingContext.Assignments);
                }
            }
        }

        private void mapMappings (IRuntimeMappingContext mappingContext, IEnumerable<Mapping> mappingList)
        {
            var fromEntityDef = MappingFactoryHelper.ResolveEntityDef(mappingContext, mappingContext.FromEntityDef, false);
            var toEntityDef = MappingFactoryHelper.ResolveEntityDef(mappingContext, mappingContext.ToEntityDef, true);

            IMappingHandler nextMappingHandler = null;
            // Mappings are visited in the order ReorderMappings gives for the source definition,
            // and those rejected by the context's filters are left out of the chain entirely.
            foreach (var mapping in MappingFactoryHelper.ReorderMappings(fromEntityDef, mappingList))
            {
                if (mappingContext.EvaluateMappingFilters(mapping, toEntityDef, null, null))
                {
                    // Each new handler receives the previously built one as its next handler, so
                    // after the loop the variable holds the head of a chain linking every accepted
                    // mapping, with the last accepted at its head. For example, accepted mappings
                    // A then B give B's handler with A's as its next.
                    nextMappingHandler = Create(mapping, fromEntityDef, toEntityDef, nextMappingHandler, mappingContext);
                }
            }

            // With no accepted mappings there is no chain and nothing is mapped; otherwise only
            // the head is called.
            if (nextMappingHandler != null)
            {
                nextMappingHandler.Map(mappingContext);
            }
        }

        /// <summary>
        /// calls assignment on each of the rows of assignment partition
        /// </summary>
        /// <param name="mappingContext"></param>
        /// <param name="assignments"></param>
        private void mapAssign (IRuntimeMappingContext mappingContext, IEnumerable<Assignment> assignments)
        {
            var toEntityDef = MappingFactoryHelper.ResolveEntityDef(mappingContext, mappingContext.ToEntityDef, true);

            IAssignmentHandler nextAssignmentHandler = null;
            foreach (var assignment in assignments)
            {
                if (mappingContext.EvaluateAssignment(assignment, null, null))
                {
                    // Chained the same way as mappings: each accepted assignment's handler wraps
                    // the previous one, and only the last one built is invoked.
                    nextAssignmentHandler = Create(assignment, toEntityDef, nextAssignmentHandler, mappingContext);
                }
            }

            if (nextAssignmentHandler != null)
            {
                nextAssignmentHandler.Assign(mappingContext);
            }
        }

        /// <summary>
        /// guards against null
        /// </summary>
        /// <param name="mappingContext"></param>
        private void validateMappingContext (IRuntimeMappingContext mappingContext)
        {
            if (mappingContext.From == null)
            {
                throw new PlatformException("From Required for mapping");
            }
        }

        public IMappingHandler Create (Mapping mapping, ICompiledEntityDef fromEntityDef, ICompiledEntityDef toEntityDef, IMappingHandler nextHandler, IRuntimeMappingContext mappingContext)
        {
            EntityDefAttribute fromAttribute = null;
            EntityDefAttribute toAttribute = null;
            // Each attribute is resolved against its definition, with the context's source or
            // target entity passed as the last argument.
            fromAttribute = MappingFactoryHelper.ResolveAttributeDefinition(mappingContext, fromEntityDef, mapping.From(), null, mappingContext.From);
            toAttribute = MappingFactoryHelper.ResolveAttributeDefinition(mappingContext, toEntityDef, mapping.To(), null, mappingContext.To);

            // A missing target attribute throws, so every branch below can rely on toAttribute
            // being set.
            if (toAttribute == null)
            {
                throw new PlatformException("The To attribute " + mapping.To() + " does not exist on the entity definition for " + toEntityDef?.EntityDefName);
            }

            // If this is a map to a state attribute, we can't assume that the from entity def contains the state attribute
            // We also want to try to resolve it as variables first. If that doesn't work, then attos syntax
            if (fromAttribute == null)
            {
                // When the source attribute is not found, entity and entity-list mappings go
                // straight to an EntityHandler with a null source attribute, while variable
                // mappings try a handler chosen by the target attribute's type.
                switch (mapping.FromType())
                {
                    case MappingFromType.Entity:
                    case MappingFromType.EntityList:
                        return new EntityHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                    case MappingFromType.Variable:
                        if (toAttribute != null)
                        {
                            var mappingHandler = provisionMappingHandler(toAttribute, nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                            if (mappingHandler != null)
                            {
                                return mappingHandler;
                            }
                        }

                        // Variable mappings whose target type matches no handler, and all other
                        // from types, fall through to path resolution below.
                        break;
                }

                //attempt to resolve with attos syntax
                if (mappingContext.From != null)
                {
                    // The callback keeps only the first resolved entity and looks up, on that
                    // entity's definition, the attribute named by the last segment of the From
                    // path; with no resolved entity fromAttribute stays null.
                    mappingContext.From.Resolve(mapping.From(), resolved =>
                    {
                        var resolvedEntity = resolved.FirstOrDefault();
                        if (resolvedEntity != null)
                        {
                            var resolvedEntityDef = mappingContext.GetEntityDef(resolvedEntity.EntityDef());
                            var lastPiece = ObjectNameHelper.GetLastSegment(mapping.From());
                            fromAttribute = resolvedEntityDef.GetAttribute(lastPiece);
                        }
                    }, true, null, true);

                    if (fromAttribute != null)
                    {
                        // A handler found through resolution is chosen by the source attribute's
                        // type, not the target's.
                        var mappingHandler = provisionMappingHandler(fromAttribute, nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                        if (mappingHandler != null)
                        {
                            return mappingHandler;
                        }
                    }

                    // Failing to resolve throws, naming the From path and the source definition.
                    if (fromAttribute == null)
                    {
                        throw new PlatformException("Could not resolve the From attribute of " + mapping.From() + " on " + fromEntityDef?.EntityDefName);
                    }
                }
            }

            // Sources that reach here with a Partition. prefix, such as Partition.Name, get a
            // PartitionHandler before any data-type dispatch, whatever the target type.
            if (mapping.From().StartsWith("Partition."))
            {
                return new PartitionHandler(nextHandler, mapping, fromAttribute, toAttribute);
            }

            // For entity-typed targets the checks run in order: first the target's linked comment
            // definition, then the source attribute's name, then its linked definition. The first
            // match wins, and EntityHandler, built here without the mapping context, is the
            // fallback.
            if (toAttribute.DataType == EntityAttributeDataType.Entity)
            {
                if (toAttribute.LinkedEntityDefName == "alnevan_Core.alnevan_Comment")
                {
                    return new CommentHandler(nextHandler, mapping, fromAttribute, toAttribute);
                }

                if ((fromAttribute.Name == "Files") || (fromAttribute.Name == "CurrentFile"))
                {
                    return new FileDataHandler(nextHandler, mapping, fromAttribute, toAttribute);
                }

                if (fromAttribute.Name == "OutwardReferences")
                {
                    return new ReferencesHandler(nextHandler, mapping, fromAttribute, toAttribute);
                }

                if (fromAttribute.Name == "PortableView")
                {
                    return new PortableViewHandler(nextHandler, mapping, fromAttribute, toAttribute);
                }

                if (fromAttribute.LinkedEntityDefName == "alnevan_MessageManager.alnevan_MessageParticipant")
                {
                    return new MessageParticipantHandler(nextHandler, mapping, fromAttribute, toAttribute);
                }

                return new EntityHandler(nextHandler, mapping, fromAttribute, toAttribute);
            }
            else
            {
                // Guid sources pick a handler by the source type, while every other non-entity
                // pair picks by the target type; an unmatched target type throws, naming both
                // types.
                if (fromAttribute.DataType == EntityAttributeDataType.Guid)
                {
                    return provisionMappingHandler(fromAttribute, nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else
                {
                    // this is trying to match based on toAttribute type to mapping handler
                    var mappingHandler = provisionMappingHandler(toAttribute, nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                    if (mappingHandler != null)
                    {
                        return mappingHandler;
                    }
                }

                throw new PlatformException("No mapping handler available from " + fromAttribute.DataType.ToString() + " to " + toAttribute.DataType.ToString());
            }
        }

        /// <summary>
        /// Maps a data type to a mapping handler by testing entity, string, integer, decimal, time,
        /// date, date-time, boolean, Guid and state in that order and taking the first match. A
        /// null criteria attribute or an unmatched type returns null, leaving the caller to try
        /// another route or throw.
        /// </summary>
        private MappingHandler provisionMappingHandler (EntityDefAttribute criteriaAttribute, IMappingHandler nextHandler, Mapping mapping,
                                                        EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext)
        {
            if (criteriaAttribute != null)
            {
                if (criteriaAttribute.DataType == EntityAttributeDataType.Entity)
                {
                    return new EntityHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else if (criteriaAttribute.DataType.IsString())
                {
                    return new StringHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else if (criteriaAttribute.DataType.IsInteger())
                {
                    return new alnevan.galnelio.hub.mapping.IntegerHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else if (criteriaAttribute.DataType.IsDecimal())
                {
                    return new DecimalHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else if (criteriaAttribute.DataType.IsTime())
                {
                    return new alnevan.galnelio.hub.mapping.TimeHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else if (criteriaAttribute.DataType.IsDate())
                {
                    return new alnevan.galnelio.hub.mapping.DateHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else if (criteriaAttribute.DataType.IsDateTime())
                {
                    return new alnevan.galnelio.hub.mapping.DateTimeHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else if (criteriaAttribute.DataType.IsBoolean())
                {
                    return new alnevan.galnelio.hub.mapping.BooleanHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else if (criteriaAttribute.DataType.IsGuid())
                {
                    return new GuidHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
                else if (criteriaAttribute.DataType.IsState())
                {
                    return new StateHandler(nextHandler, mapping, fromAttribute, toAttribute, mappingContext);
                }
            }

            return null;
        }

        public IAssignmentHandler Create (Assignment assignment, ICompiledEntityDef toEntityDef, IAssignmentHandler nextHandler, IRuntimeMappingContext mappingContext)
        {
            // A target attribute missing from the definition is manufactured from the assignment's
            // To name and data type, so an assignment can target an attribute the definition does
            // not declare.
            var toAttribute = toEntityDef.GetAttribute(assignment.To());
            if (toAttribute == null)
            {
                toAttribute = MappingFactoryHelper.ManufactureEntityDefAttribute(assignment.To(), assignment.DataType());
            }

            // The handler is chosen by the assignment's runtime type, with cases tested top to
            // bottom; an unlisted type throws with its type name.
            switch (assignment)
            {
                // Boolean, DateTime, Number and Resolve here are the assignment definition types
                // aliased at the top of the file, not the System types; assignment handlers are
                // fully qualified where they share names with mapping handlers.
                case Boolean boolean:
                    return new alnevan.galnelio.hub.assignment.BooleanHandler(nextHandler, toAttribute, boolean, mappingContext);
                case CurrentDate currentDate:
                    return new CurrentDateHandler(nextHandler, toAttribute, currentDate, mappingContext);
                case CurrentDateTime currentDateTime:
                    return new CurrentDateTimeHandler(nextHandler, toAttribute, currentDateTime, mappingContext);
                case Date date:
                    return new alnevan.galnelio.hub.assignment.DateHandler(nextHandler, toAttribute, date, mappingContext);
                case Time time:
                    return new alnevan.galnelio.hub.assignment.TimeHandler(nextHandler, toAttribute, time, mappingContext);
                case DateTime dateTime:
                    return new alnevan.galnelio.hub.assignment.DateTimeHandler(nextHandler, toAttribute, dateTime, mappingContext);
                case Empty empty:
                    return new EmptyHandler(nextHandler, toAttribute, empty, mappingContext);
                case Number number:
                    return new NumberHandler(nextHandler, toAttribute, number, mappingContext);
                case Integer integer:
                    return new alnevan.galnelio.hub.assignment.IntegerHandler(nextHandler, toAttribute, integer, mappingContext);
                case Text text:
                    return new TextHandler(nextHandler, toAttribute, text, mappingContext);
                case SmartString smartString:
                    return new SmartStringHandler(nextHandler, toAttribute, smartString, mappingContext);
                case Resolve resolve:
                    return new ResolveHandler(nextHandler, toAttribute, resolve, mappingContext);
                default:
                    throw new PlatformException("No assignment handler available for " + assignment.GetType().Name);
            }
        }
    }
}
