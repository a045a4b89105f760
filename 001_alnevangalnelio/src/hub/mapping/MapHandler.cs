/*
 * Runs a map directive by resolving source and target entities, expanding them into pairs and
 * mapping each pair. handle calls resolveData to pick the root source (event source, binding
 * source, variable or context entity) and the root target by direction. It then expands both
 * through the directive's from and to paths and forms their cross product, or pairs each source
 * with itself when ToSelf is set with no direction. Each pair is mapped inside its own
 * MappedEntitiesContext, while one MappingOutputContext spans all pairs. Its outputs are written
 * afterwards as count attributes and persisted unless persistence is disabled.
 */
using System;
using alnevan.galnelio.threading;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.hub.persistence;

namespace alnevan.galnelio.hub.mapping
{
  /// <summary>
  /// An immutable pair of a source and a target entity; only the constructor sets the properties.
  /// </summary>
  public sealed class MapEntityEventData
  {
    public EntityData From { get; private set; }
    public EntityData To { get; private set; }

    public MapEntityEventData(EntityData from, EntityData to)
    {
      From = from;
      To = to;
    }
  }

  public class MapHandler : DirectiveHandler {
    private MapDirective _mapDirective;
    private Direction _mappingDirection;
    /// <summary>
    /// This holds the root target when the to path found entities and its definition has aggregate
    /// infos. map then persists it with forced aggregate calculation.
    /// </summary>
    private EntityData[] _entitiesToRecalculate = null;
    public MapHandler(MapDirective mapDirective, DirectiveHandler next) : base(mapDirective, next) {
      _mapDirective = mapDirective;
      _mappingDirection = _mapDirective.Direction();
    }
    protected override void handle(IRuntimeDirectiveContext context) {
      EntityData fromData;
      EntityData toData;

      // It is reset on each handle call so an earlier run's target isn't recalculated again.
      _entitiesToRecalculate = null;
      resolveData(context, out fromData, out toData);

      var fromPath = _mapDirective.FromPath();
      var toPath = _mapDirective.ToPath();
      var fromDatas = new List<EntityData>();
      var toDatas = new List<EntityData>();
      var mapTargets = new List<(EntityData From, EntityData To)>();

      // An empty from path uses the root source as it is, even when that is null. A non-empty path
      // with a null root leaves the list empty, so no pairs are mapped.
      if (String.IsNullOrEmpty(fromPath)) {
        fromDatas.Add(fromData);
      } else if (fromData != null) {
        fromData.Resolve(fromPath, (entities) => {
          foreach (var entityData in entities) {
            fromDatas.Add(entityData);
          }
        });
      }

      // With no direction, ToSelf set and a from path, each resolved source becomes its own target
      // and the to path is ignored.
      if (_mapDirective.Direction() == Direction.None && _mapDirective.ToSelf() == true && !String.IsNullOrEmpty(fromPath)) {
        mapTargets = fromDatas.Select(f => (From: f, To: f)).ToList();
      } else {
        if (String.IsNullOrEmpty(toPath) || toData == null) {
          toDatas.Add(toData);
        }
        else {
          var foundEntities = false;

          // If the to path resolves nothing, toDatas stays empty, the cross product has no pairs
          // and nothing is mapped.
          toData.Resolve(toPath, (entities) => {
            foreach (var entityData in entities) {
              toDatas.Add(entityData);
              foundEntities = true;
            }
          });

          if (foundEntities && context.GetAggregateInfos([toData.EntityDef()]).Any()) {
            _entitiesToRecalculate = [toData];
          }
        }

        // From this point forwards From/To targets might be excluded due to conditions, but we need to keep track of the original share at the parent level
        mapTargets = fromDatas.SelectMany(f => toDatas, (f, t) => (From: f, To: t)).ToList();
      }

      // Pairs are taken source-major, so 2 sources and 3 targets give 6 maps: (s1,t1), (s1,t2),
      // (s1,t3), (s2,t1) and so on. Each pair's MappedEntitiesContext is disposed right after its
      // map.
      using (var mappingOutputContext = new MappingOutputContext()) {
        foreach (var target in mapTargets) {
          using (var mappedEntitiesContext = new MappedEntitiesContext(target.From, target.To)) {
            map(context, target.From, target.To);
          }
        }

        // Set the mapping output values after the maps have completed as the datas are shared across fromTargets/toTargets
        //   Assumption is that these FromTargetCount etc properties are all on the same entity, so we use a hash   
        foreach (var mappingOutput in mappingOutputContext.MappingOutputs)
        {
          // The counts use the full resolved lists, not the pairs that passed conditions. With 2
          // sources and 3 targets, FromTargetCount is 3 on each source and ToSourceCount is 2 on
          // each target.
          var outputDefinition = mappingOutput.Key.Output();

          if (outputDefinition != null) {
            // The set keeps an entity once even when several count attributes are written on it,
            // so it is persisted once per output.
            var modifiedEntities = new HashSet<EntityData>();

            if (!String.IsNullOrEmpty(outputDefinition.FromTargetCount())) {
              foreach (var fromTarget in fromDatas)
              {
                fromTarget.Integer(outputDefinition.FromTargetCount(), toDatas.Count);
                modifiedEntities.Add(fromTarget);
              }
            }

            if (!String.IsNullOrEmpty(outputDefinition.FromTotalExecutionCount()))
            {
              // The total execution count needs to appear on all modified entities 
              foreach (var fromTarget in fromDatas)
              {
                fromTarget.Integer(outputDefinition.FromTotalExecutionCount(), mappingOutput.Value.ExecutionCount);
                modifiedEntities.Add(fromTarget);
              }
            }

            if (!String.IsNullOrEmpty(outputDefinition.ToSourceCount()))
            {
              foreach (var toTarget in toDatas)
              {
                toTarget.Integer(outputDefinition.ToSourceCount(), fromDatas.Count);
                modifiedEntities.Add(toTarget);
              }
            }

            if (!String.IsNullOrEmpty(outputDefinition.ToTotalExecutionCount()))
            {
              // The total execution count needs to appear on all modified entities 
              foreach (var toTarget in toDatas)
              {
                toTarget.Integer(outputDefinition.ToTotalExecutionCount(), mappingOutput.Value.ExecutionCount);
                modifiedEntities.Add(toTarget);
              }
            }

            // A null DisablePersistence counts as enabled; only an explicit true skips the
            // persist.
            if (modifiedEntities.Count > 0) {
              if (_mapDirective.DisablePersistence() != true) {
                (context as IRuntimeContext).Persist(modifiedEntities.ToArray());
              }
            }
          }

        }
      }
    }
    /// <summary>
    /// Overridden to pass unconditionally. The condition is instead checked per pair in map through
    /// base.checkCondition.
    /// </summary>
    protected override bool checkCondition(IRuntimeDirectiveContext context, EntityData entityData, EntityData rightSideEntityData) {
      return true;
    }
    /// <summary>
    /// Maps one pair. It skips the pair when the base condition fails and derives ownership flags
    /// from the direction. It then creates a runtime mapping context from the directive's settings,
    /// runs context.Map and appends that context's entries to the directive context.
    /// </summary>
    protected void map(IRuntimeDirectiveContext context, EntityData fromEntityData, EntityData toEntityData = null) {
      // Can't pass entityData for right side due to how it is being resolved earlier

      if (base.checkCondition(context, fromEntityData, toEntityData) == false) {
        return;
      }

      // Take the first entity def - the mapping context only supports a single entity type per mapping
      var sourceEntityDef = context.HubPathInfo.TaskDef() == null ? "" : context.HubPathInfo.TaskDef().Name();

      bool fromHasOwner;
      bool toHasOwner;

      // Save events fire only when neither the directive nor the runtime context disables
      // persistence.
      var triggerSaveEvents = persist() && context.DisablePersistence == false;

      // None and BindingSource own only the source. Up owns the target only when persisting and
      // drops the target entity. Current owns the source and, when persisting, the target. Down
      // throws.
      switch (_mappingDirection) {
        case Direction.None:
        case Direction.BindingSource:
          fromHasOwner = true;
          toHasOwner = false;
          break;
        case Direction.Up:
          fromHasOwner = false;
          toHasOwner = persist();
          toEntityData = null;
          break;
        case Direction.Current:
          fromHasOwner = true;
          toHasOwner = persist();
          break;
        case Direction.Down:
          throw(new NotSupportedException());
        default:
          throw (new PlatformException("Unknown mapping direction"));
      }

      using (var mappingContext = context.ContextProvider.CreateContext<IRuntimeMappingContext>(
        context.ContextProvider,
        context.MetadataProvider,
        context.HubPathInfo,
        fromEntityData,
        toEntityData,
        _mappingDirection,
        fromHasOwner,
        _mapDirective.Filters(),
        _mapDirective.Assignments(),
        _mapDirective.Mappings(),
        _mapDirective.MappingExcludes(),
        _mapDirective.Merge(),
        null,
        _mapDirective.MapDef(),
        String.Empty,
        toHasOwner,
        sourceEntityDef,
        triggerSaveEvents,
        null,
        0,
        _mapDirective.DisableAutoMap() ?? false,
        String.Empty,
        null,
        null,
        null,
        null
      )) {
        // Entries are copied out while the mapping context is still open, before the using
        // disposes it.
        context.Map(mappingContext);

        context.Entries.AddRange(mappingContext.Entries);

        // The forced aggregate persist runs after every pair, not once per handle call.
        if (_entitiesToRecalculate != null) {
          (context as IRuntimeContext).Persist(_entitiesToRecalculate, new PersistenceOption[] { PersistenceOption.ForceAggregateCalculation });
        }
      }
    }
    /// <summary>
    /// True unless DisablePersistence is explicitly true; a null value means persistence is on.
    /// </summary>
    protected bool persist() {
      return !(_mapDirective.DisablePersistence() ?? false);
    }
    /// <summary>
    /// eventSourceEntityData starts as the first context entity and is replaced by the chosen
    /// source for EventSource and for the default MapFrom cases. With direction None or an unlisted
    /// direction, the target is then the source itself. For BindingSource and Variable sources it
    /// stays the first context entity.
    /// </summary>
    private void resolveData(IRuntimeDirectiveContext context, out EntityData fromData, out EntityData toData) {
      var fromDirection = _mapDirective.From();
      var eventSourceEntityData = context.EntityDatas?.Length > 0 ? context.EntityDatas[0] : null;

      switch (fromDirection) {
        case MapFrom.EventSource:
          if (context.EventSource == null) {
            throw(new PlatformException("Map Directive From Set To EventSource & EventSource could not be located"));
          }
          fromData = context.EventSource;
          eventSourceEntityData = fromData;
          break;
        case MapFrom.BindingSource:
          var binding = context.GetBindingSourceEntity(_mapDirective.BindingSource());

          if (binding == null) {
            throw(new PlatformException("Map Directive From Set To BindingSource & BindingSource Path could not be located"));
          }

          fromData = binding;
          break;
        case MapFrom.Variable:
          // Only the first entity the variable resolves to is used; if it resolves to none, the
          // source is null.
          var fromVariable = ThreadContext<VariableContext>.Current.ResolveToEntity(_mapDirective.FromVariable()).FirstOrDefault();

          fromData = fromVariable;
          break;
        default:
          var firstContext = context.EntityDatas?.FirstOrDefault();

          if (firstContext != null) {
            // For HubRoot and HubParent, the source is the entity stored under the enum value's
            // name on the first context entity.
            if (fromDirection == MapFrom.HubRoot || fromDirection == MapFrom.HubParent) {
              firstContext = firstContext.Entity(fromDirection.ToString());
            }
          }

          fromData = firstContext;
          eventSourceEntityData = fromData;
          break;
      }
      switch (_mappingDirection)
      {
        case Direction.None:
          toData = eventSourceEntityData;
          break;
        case Direction.Current:
          if (context.EntityDatas == null || context.EntityDatas.Count() == 0)
          {
            throw(new PlatformException("Map Direction Current requires Current entity data"));
          }
          toData = context.EntityDatas[0];
          break;
        case Direction.BindingSource:
          var binding = context.GetBindingSourceEntity(_mapDirective.BindingSource());
          if (binding == null)
          {
            throw(new PlatformException("Map Direction BindingSource requires BindingSource entity data"));
          }
          toData = binding;
          break;
        default:
          toData = eventSourceEntityData;
          break;
      }

    }
  }
}
