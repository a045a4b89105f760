/*
 * Tracks, for one entity, the related entities under each attribute, grouped as added, updated or
 * removed, and resolves dotted paths through those groups. EntityDataMetadata holds one
 * EntityAttributeDataMetadata per attribute name. Entities lists the related items of one
 * attribute, filtered by change state. Resolve and match split a path on dots and walk it one
 * segment at a time, calling Entities on each intermediate result. A caller-supplied resolver can
 * take over any segment. ResolveEntities wraps Resolve so callers get a flat collection instead of
 * a callback.
 */
using alnevan.galnelio.hub.entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.entityevents {
  public class EntityDataMetadata {
    public hub.entity.EntityData EntityData { get; protected set; }
    public HashSet<string> ModifiedTrackedAttributes { get; protected set; }
    /// <summary>
    /// Keyed by attribute name; only attributes with an entry here are seen by Entities unless the
    /// existing flag asks for a fallback to the underlying entity data.
    /// </summary>
    public Dictionary<string, EntityAttributeDataMetadata> EntityAttributes { get; protected set; }
    public List<TargetEntityEvent> TargetEntityEvents { get; set; }

    public EntityDataMetadata(hub.entity.EntityData entityData) {
      EntityData = entityData;
      EntityAttributes = new Dictionary<string, EntityAttributeDataMetadata>();
      TargetEntityEvents = new List<TargetEntityEvent>();
      ModifiedTrackedAttributes = new HashSet<string>();
    }

    /// <summary>
    /// Keeps the caller's list instance rather than copying it, so later changes through either
    /// reference are shared.
    /// </summary>
    public EntityDataMetadata(hub.entity.EntityData entityData, List<TargetEntityEvent> targetEntityEvents) {
      EntityData = entityData;
      EntityAttributes = new Dictionary<string, EntityAttributeDataMetadata>();
      TargetEntityEvents = targetEntityEvents;
      ModifiedTrackedAttributes = new HashSet<string>();
    }

    /// <summary>
    /// A null or empty path gives an empty result. A name without dots also considers unchanged
    /// related entities, because all four flags are true.
    /// </summary>
    public IEnumerable<EntityDataMetadata> ResolveEntities(string path) {
      if(path == null || path == "") {
        return Enumerable.Empty<EntityDataMetadata>();
      }

      if(path.Contains(".")) {
        List<EntityDataMetadata> resolvedData = new List<EntityDataMetadata>();
        // Resolve calls this callback once before it returns, and AddRange enumerates the lazy
        // match result right there, so resolvedData is complete when it is returned.
        Resolve(path, delegate (IEnumerable<EntityDataMetadata> resolvedInfo) {
          resolvedData.AddRange(resolvedInfo);
        });
        return resolvedData;
      }

      return Entities(path, true, true, true, true);
    }

    public IEnumerable<EntityDataMetadata> Entities(string name) {
      return this.Entities(name, true, true, true, false);
    }

    /// <summary>
    /// A recorded attribute yields its Added, Updated and Removed items in that order, filtered by
    /// the flags. Updated items count as modified. An attribute with no entry yields nothing unless
    /// existing is true.
    /// </summary>
    public IEnumerable<EntityDataMetadata> Entities(string name, bool added = true, bool modified = true, bool removed = true, bool existing = false){
      if(EntityAttributes.ContainsKey(name)) {
        getEntityDataMetadataItems(name, out EntityDataMetadata[] data, out EntityAttributeDataItemState[] states);
        for(int i = 0; i < data.Length; i++) {
          if((added && states[i] == EntityAttributeDataItemState.Added) ||
             (modified && states[i] == EntityAttributeDataItemState.Existing) ||
             (removed && states[i] == EntityAttributeDataItemState.Removed)) { 
            yield return data[i];
          }
        }
      } else if(existing) {
        // Wraps each related entity from the underlying data in fresh metadata with no recorded
        // changes, so nested paths under it resolve to nothing more.
        List<EntityDataMetadata> data = new List<EntityDataMetadata>();
        List<EntityAttributeDataItemState> states = new List<EntityAttributeDataItemState>();
        IEnumerable<EntityData> existingEntities = this.EntityData.Entities(name);
        if(existingEntities != null && existingEntities.Any()) {
          foreach(EntityData existingEntity in existingEntities) {
            var newEntity = new EntityDataMetadata(existingEntity);
            data.Add(newEntity);
            states.Add(EntityAttributeDataItemState.Existing);
          }
        }

        if(data.Any() && states.Any()) {
          var dat = data.ToArray();
          var state = states.ToArray();

          // Every item built here is marked Existing, so only the modified flag decides whether
          // any of them are returned.
          for(int i = 0; i < data.Count; i++) {
            if((added && state[i] == EntityAttributeDataItemState.Added) ||
               (modified && state[i] == EntityAttributeDataItemState.Existing) ||
               (removed && state[i] == EntityAttributeDataItemState.Removed)) {
              yield return dat[i];
            }
          }
        }

      }
    }

    /// <summary>
    /// Fills two parallel arrays whose indices line up: data[i] has state states[i]. An unknown
    /// name gives two empty arrays.
    /// </summary>
    private void getEntityDataMetadataItems(string name, out EntityDataMetadata[] metadata, out EntityAttributeDataItemState[] states) {
      List<EntityDataMetadata> data = new List<EntityDataMetadata>();
      List<EntityAttributeDataItemState> _states = new List<EntityAttributeDataItemState>();
      if(EntityAttributes.ContainsKey(name)) {
        EntityAttributeDataMetadata attributeDataMetadata = EntityAttributes[name];
        if(attributeDataMetadata.Added.Any()) {
          foreach (KeyValuePair<EntityData, EntityDataMetadata> dict in attributeDataMetadata.Added) {
            data.Add(dict.Value);
            _states.Add(EntityAttributeDataItemState.Added);
          }
        }

        // Updated entries are reported as the Existing state, which is the value the modified flag
        // in Entities matches.
        if(attributeDataMetadata.Updated.Any()) {
          foreach (KeyValuePair<EntityData, EntityDataMetadata> dict in attributeDataMetadata.Updated) {
            data.Add(dict.Value);
            _states.Add(EntityAttributeDataItemState.Existing);
          }
        }

        if(attributeDataMetadata.Removed.Any()) {
          foreach (KeyValuePair<EntityData, EntityDataMetadata> dict in attributeDataMetadata.Removed) {
            data.Add(dict.Value);
            _states.Add(EntityAttributeDataItemState.Removed);
          }
        }
      }

      metadata = data.ToArray();
      states = _states.ToArray();
    }

    /// <summary>
    /// A null or empty path reports this instance alone. Otherwise the result handed to onResolved
    /// is lazy and is only evaluated when the callback enumerates it.
    /// </summary>
    public void Resolve(string path, Action<IEnumerable<EntityDataMetadata>> onResolved, bool finalSegmentIsAttribute = false, Func<int, string, EntityDataMetadata, IEnumerable<EntityDataMetadata>> customResolver = null) {
      if(path == null || path == "") {
        onResolved(new EntityDataMetadata[] { this });
      } else {
        string[] parts = path.Split(new char[] { '.' });

        IEnumerable<EntityDataMetadata> matched = match(parts, 0, this, finalSegmentIsAttribute, customResolver);
        onResolved(matched);
      }
    }

    /// <summary>
    /// Recursively resolves parts[partIndex..] relative to one entity and yields matches
    /// depth-first. A custom resolver that returns non-null owns the segment: its results are
    /// followed and default matching is skipped, even when the result is empty. A null return falls
    /// back to the default lookup.
    /// </summary>
    private IEnumerable<EntityDataMetadata> match(string[] parts, int partIndex, EntityDataMetadata relativeTo, bool finalSegmentIsAttribute, Func<int, string, EntityDataMetadata, IEnumerable<EntityDataMetadata>> customResolver) {
      bool stopMatching = false; // Used to indicate that the current customResolver result should stop the further matching by the default resolver
      if(customResolver != null && partIndex < parts.Length) {
        var customResults = customResolver(partIndex, parts[partIndex], relativeTo);
        if (customResults != null) { 
          stopMatching = true;
          foreach(var customResult in customResults) {
            if(partIndex == parts.Length - 1) {
              yield return customResult;
            } else {
              foreach(var m in match(parts, partIndex + 1, customResult, finalSegmentIsAttribute, customResolver)) {
                yield return m;
              }
            }
          }

        }
      }
      
      if(!stopMatching) {
        // When the last segment names an attribute rather than a relation, the entity that owns it
        // is yielded. For example, "Orders.Lines.Price" yields each Lines entity instead of
        // looking up Price.
        if(finalSegmentIsAttribute && partIndex == parts.Length - 1) {
          yield return relativeTo;
        } else {
          string current = parts[partIndex];
          IEnumerable<EntityDataMetadata> attributesData = null;
          
          // Uses the overload with existing set to false, so a segment whose attribute has no
          // recorded changes matches nothing.
          attributesData = relativeTo.Entities(current);

          foreach(var item in attributesData) {
            if(partIndex == parts.Length - 1) {
              yield return item;
            } else {
              foreach(var result in match(parts, partIndex + 1, item, finalSegmentIsAttribute, customResolver)) {
                yield return result;
              }
            }
          }
        }
      }
    }
  }

  public class EntityAttributeDataMetadata {
    public string AttributeName { get; protected set; }
    public Dictionary<EntityData, EntityDataMetadata> Added { get; protected set; }
    public Dictionary<EntityData, EntityDataMetadata> Removed { get; protected set; }
    public Dictionary<EntityData, EntityDataMetadata> Updated { get; protected set; }

    public EntityAttributeDataMetadata(string attributeName) {
      AttributeName = attributeName;
      Added = new Dictionary<EntityData, EntityDataMetadata>();
      Removed = new Dictionary<EntityData, EntityDataMetadata>();
      Updated = new Dictionary<EntityData, EntityDataMetadata>();
    }

    /// <summary>
    /// Looks in Added, then Updated, then Removed, and returns the first hit. Returns null when the
    /// entity is in none of them.
    /// </summary>
    public EntityDataMetadata FindEntityAttributeData(EntityData entityData) {
      EntityDataMetadata attrData = null;
      if(Added != null && Added.Any() && Added.ContainsKey(entityData)) {
        attrData = Added[entityData];
      } else if(Updated != null && Updated.Any() && Updated.ContainsKey(entityData)) {
        attrData = Updated[entityData];
      } else if(Removed != null && Removed.Any() && Removed.ContainsKey(entityData)) {
        attrData = Removed[entityData];
      }
      return attrData;
    }
  }
}
