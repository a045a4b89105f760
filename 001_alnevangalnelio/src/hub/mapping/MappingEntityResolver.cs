/*
 * Filters entities along a mapping entity's filter path, which is split into named parts once at
 * construction. Resolve with an index follows a segment only when it matches that part, returning
 * null otherwise. At the last part it filters through the entity's condition. With no condition
 * that yields null rather than the unfiltered list.
 */
using System.Collections.Generic;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.mapping;

public class MappingEntityResolver
{
  private readonly MappingEntity _entity;
  private readonly string[] _parts;

  public MappingEntityResolver(MappingEntity entity)
  {
    _entity = entity;
    _parts = ObjectNameHelper.GetNamedParts(_entity?.FilterPath());
  }

  public IEnumerable<EntityData> Resolve(int partIndex, string segment, EntityData relativeTo)
  {
    if (_parts.Length == 0 || _parts.Length <= partIndex || _parts[partIndex] != segment) return null;

    var results = relativeTo.Entities(segment);

    if (partIndex == _parts.Length - 1) return Resolve(results);

    return results;
  }

  public IEnumerable<EntityData> Resolve(IEnumerable<EntityData> targets)
  {
    var condition = _entity?.Condition();

    if (condition == null) return null;

    var results = new List<EntityData>();

    foreach (var target in targets)
    {
      if (ConditionEvaluator.Evaluate(condition, target, target)) results.Add(target);
    }

    return results;
  }
}
