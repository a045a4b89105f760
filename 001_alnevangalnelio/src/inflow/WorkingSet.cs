/*
 * Index of the entities and entity data produced while processing inflow sources, looked up by
 * source key or by source id. Each kind has its own pair of dictionaries, plus a map from the
 * object to an entry that records its source, keys, ids and primary flag. An entity stays under
 * the first key or id it was stored with. Entity data is overwritten by later items with the same
 * key or id, and its entry is replaced.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.inflow
{
    public class WorkingSet
    {
        public string Name { get; set; }
        public Dictionary<string, Entity> EntitiesByKey { get; set; }
        public Dictionary<long, Entity> EntitiesById { get; set; }
        public Dictionary<Entity, WorkingSetEntry> WorkingSetInfoByEntity { get; set; }
        public Dictionary<string, EntityData> EntityDataByKey { get; set; }
        public Dictionary<long, EntityData> EntityDataById { get; set; }
        public Dictionary<EntityData, HubWorkingSetEntry> WorkingSetInfoByEntityData { get; set; }
        
        public bool TryGetByKey(string key, out Entity entity)
        {
            return EntitiesByKey.TryGetValue(key, out entity);
        }

        public bool TryGetById(long id, out Entity entity)
        {
            return EntitiesById.TryGetValue(id, out entity);
        }

        public void AddEntry(string sourceName, SourceItem sourceItem, Entity entity, bool isPrimary)
        {
            // A key or id already present keeps its first entity. Empty keys and ids of zero or
            // less are not indexed.
            if (!string.IsNullOrEmpty(sourceItem.Key) && !EntitiesByKey.ContainsKey(sourceItem.Key))
            {
                EntitiesByKey.Add(sourceItem.Key, entity);
            }

            if (sourceItem.Id > 0 && !EntitiesById.ContainsKey(sourceItem.Id))
            {
                EntitiesById.Add(sourceItem.Id, entity);
            }

            var entry = new WorkingSetEntry(sourceName, sourceItem.Key, sourceItem.ParentKey, sourceItem.Id, entity.Key.Id, sourceItem.ParentId, isPrimary);
            // Dictionary.Add throws if this entity is already a key, so each entity can be added
            // only once.
            WorkingSetInfoByEntity.Add(entity, entry);
        }

        public bool TryGetByKey(string key, out EntityData entityData)
        {
            return EntityDataByKey.TryGetValue(key, out entityData);
        }

        public bool TryGetById(long id, out EntityData entityData)
        {
            return EntityDataById.TryGetValue(id, out entityData);
        }

        public void AddEntry(string sourceName, SourceItem sourceItem, EntityData entityData, bool isPrimary)
        {
            // Entity data entries are built with an EntityId of 0.
            var entry = new HubWorkingSetEntry(sourceName, sourceItem.Key, sourceItem.ParentKey, sourceItem.Id, 0, sourceItem.ParentId, isPrimary);
            if (!string.IsNullOrEmpty(sourceItem.Key))
            {
                if (!EntityDataByKey.ContainsKey(sourceItem.Key))
                {
                    EntityDataByKey.Add(sourceItem.Key, entityData);
                    WorkingSetInfoByEntityData.Add(entityData, entry);
                }
                else
                {
                    EntityDataByKey[sourceItem.Key] = entityData;
                    // The entry whose source key matches is found by scanning. Its entity data is
                    // removed so the map holds one entry per key.
                    var removalEntry = WorkingSetInfoByEntityData.FirstOrDefault(x => x.Value.Key == sourceItem.Key);
                    if(removalEntry.Key != null)
                    {
                        WorkingSetInfoByEntityData.Remove(removalEntry.Key);
                    }
                    WorkingSetInfoByEntityData.Add(entityData, entry);
                }
                if (sourceItem.Id > 0)
                {
                    // Storing the id here sends the id branch below down its replace path. Without
                    // this line, a new id would reach Add while entityData is already a key, and
                    // Add would throw.
                    EntityDataById[sourceItem.Id] = entityData;
                }
            }

            if (sourceItem.Id > 0)
            {
                if (!EntityDataById.ContainsKey(sourceItem.Id))
                {
                    EntityDataById.Add(sourceItem.Id, entityData);
                    WorkingSetInfoByEntityData.Add(entityData, entry);
                }
                else
                {
                    EntityDataById[sourceItem.Id] = entityData;
                    // Example: a new item with Key "k" and Id 7 is added under "k" and id 7 is
                    // set. This step then removes the entry with Id 7 and sets it back, leaving
                    // one entry for the item.
                    var removalEntry = WorkingSetInfoByEntityData.FirstOrDefault(x => x.Value.Id == sourceItem.Id);
                    if (removalEntry.Key != null)
                    {
                        WorkingSetInfoByEntityData.Remove(removalEntry.Key);
                    }
                    WorkingSetInfoByEntityData[entityData] = entry;
                }
            }
            
        }

        public WorkingSet()
        {
            EntitiesByKey = new Dictionary<string, Entity> ();
            EntitiesById = new Dictionary<long, Entity> ();
            WorkingSetInfoByEntity = new Dictionary<Entity, WorkingSetEntry> ();
            EntityDataByKey = new Dictionary<string, EntityData>();
            EntityDataById = new Dictionary<long, EntityData>();
            WorkingSetInfoByEntityData = new Dictionary<EntityData, HubWorkingSetEntry>();
        }
    }
}
