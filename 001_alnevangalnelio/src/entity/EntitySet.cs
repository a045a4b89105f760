/*
 * Holds one page of entities plus a separate list of entities taken out of it, along with page and
 * total counters that each add, insert and remove call moves by one. Removing moves an entity from
 * Entities into Removed. Adding or inserting an entity that matches one in Removed takes that
 * entry back out, so the record is not listed as both kept and removed. CopyFrom builds new Entity
 * objects and shares one source-to-copy map across both lists, while CopyReferencesFrom puts the
 * very same instances into both sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entity 
{
    [Loader(typeof(EntitySetLoader))]
    public class EntitySet : IEnumerable<Entity>, IEntityAttributeValueProvider
    {
        public String DataSourceName { get; set; }
	    public String PartitionName { get; set; }	
        public long? DefaultPartitionId { get; set; }
        public String Name { get; set; }
        public long Page { get; set; }
        public long PageSize { get; set; }
        /// <summary>
        /// PageRecords and TotalRecords are plain counters. Each add and insert raises both by one
        /// and each removal lowers both by one, while CopyFrom and CopyReferencesFrom copy them
        /// from the source instead of counting the lists.
        /// </summary>
        public long PageRecords { get; set; }
        public long TotalRecords { get; set; }	
        public EntitySetDeploymentType DeploymentType { get; set; }
        public List<Entity> Entities { get; set; }
        /// <summary>
        /// Callers can read and edit this list but cannot replace it. It fills through the remove
        /// methods and the two copy methods, and the add and insert methods can take a matching
        /// entry back out.
        /// </summary>
        public List<Entity> Removed { get; protected set; }	
        public long ExecutionMarker { get; set; }	
        public Boolean InstallScope { get; set; }

        /// <summary>
        /// Created on the first AddValueObserver call, so it stays null for a set that never
        /// registers one; the members that use it check for null first.
        /// </summary>
        private List<IEntityAttributeValueObserver> _valueObservers;
        
        public EntitySet() {
            Entities = new List<Entity>();
            Removed = new List<Entity>();
        }
        
        public EntitySet(EntitySet entitySet, Boolean copyKeys) : this(entitySet, copyKeys, true) { }
        
        public EntitySet(EntitySet entitySet, Boolean copyKeys, Boolean copyClientId) : this(entitySet, copyKeys, copyClientId, new Dictionary<Entity, Entity>()) { }
        
        /// <summary>
        /// A null source gives an empty set, with both lists already allocated by this(). The map
        /// is handed to each Entity copy, and a caller can pass one already filled so that entities
        /// it holds are reused instead of copied again.
        /// </summary>
        internal EntitySet(EntitySet entitySet, Boolean copyKeys, Boolean copyClientId, Dictionary<Entity, Entity> sourceToTargetInstanceMap) : this()
        {
            if(entitySet != null)
            {
                CopyFrom(entitySet, copyKeys, copyClientId, sourceToTargetInstanceMap);
            }
        }

        public void AddEntity(Entity entity) {
	        AddEntity(entity, false);
        }

        public void AddEntity(Entity entity, Boolean ingnoreClientId)
        {
            // Only an entity that can be matched, by a client id or a positive key id, is checked
            // against Removed; an entity with neither is simply appended.
            if (entity.ClientId != null || entity.Key.Id > 0)
            {
                // Scans from the end and stops at the first hit, so only one Removed entry is
                // taken back even when several share the id. For example, if Removed holds an
                // entity with id 5 and client id "a", adding another with id 5 and client id "a"
                // drops it from Removed. With a null client id the entry stays, unless
                // ingnoreClientId is true.
                for (int r = Removed.Count - 1; r >= 0; r--)
                {
                    if (Removed[r].Key.Id == entity.Key.Id)
                    {
                        if (ingnoreClientId || (entity.ClientId != null && (Removed[r].ClientId) == entity.ClientId))
                        {
                            Removed.RemoveAt(r);
                            break;
                        }
                    }
                }
            }

            Entities.Add(entity);
            PageRecords++;
            TotalRecords++;
        }

        public void InsertEntity(int index, Entity entity)
        {
            // Unlike AddEntity, there is no flag to skip the client id check. A Removed entry is
            // taken out only when both the key id and a non-null client id match, so an entity
            // with only a key id never takes one back.
            if (entity.ClientId != null || entity.Key.Id > 0) {
		        for(int r=Removed.Count-1; r>=0; r--) {
			        if(Removed[r].Key.Id == entity.Key.Id && entity.ClientId != null && (Removed[r].ClientId) == entity.ClientId) {
				        Removed.RemoveAt(r);
				        break;
			        }
		        }
            }

	        Entities.Insert(index, entity);
            PageRecords++;
            TotalRecords++;
        }

        public void RemoveEntity(Entity entity) {
            for(int e=0; e<Entities.Count; e++) {
		        // A positive key id is matched by id, otherwise a non-null client id is matched by
		        // client id, otherwise only the same instance matches. The instance stored in
		        // Entities, not the argument, goes into Removed, and only the first match is taken
		        // out.
		        if(entity.Key.Id > 0 ? Entities[e].Key.Id == entity.Key.Id : (entity.ClientId != null ? Entities[e].ClientId == entity.ClientId : ReferenceEquals(Entities[e], entity))) {
			        Removed.Add(Entities[e]);
			        Entities.RemoveAt(e);
            		PageRecords--;
            		TotalRecords--;
			        break;
		        }
	        }		
        }
	
        public void RemoveEntityById(long id) {
            // Searches from the end, so with duplicate ids the last one is removed; an id that is
            // not found changes nothing.
            for(int r=Entities.Count-1; r>=0; r--) {
		        if(Entities[r].Key.Id == id) {
			        Removed.Add(Entities[r]);
			        Entities.RemoveAt(r);
            		PageRecords--;
            		TotalRecords--;
			        break;
		        }
	        }	
        }

        public void RemoveAll() {
            // Walking backwards lets RemoveAt run without shifting the indexes still to visit,
            // which also means Removed receives the entities in reverse order.
            for (int e = Entities.Count - 1; e >= 0; e--)
            {
                Removed.Add(Entities[e]);
                Entities.RemoveAt(e);
                PageRecords--;
                TotalRecords--;
            }
        }


        public void CopyFrom(EntitySet entitySet, Boolean copyKeys, Boolean copyClientId = true)
        {
            CopyFrom(entitySet, copyKeys, copyClientId, new Dictionary<Entity, Entity>());
        }
        
        /// <summary>
        /// Appends to the current lists without clearing them, and copies the counters as they
        /// stand in the source. Both loops use the same map, so an entity the map already holds is
        /// reused in either list instead of being copied again.
        /// </summary>
        internal void CopyFrom(EntitySet entitySet, Boolean copyKeys, Boolean copyClientId, Dictionary<Entity, Entity> sourceToTargetInstanceMap)
        {
            Name = entitySet.Name;
            PartitionName = entitySet.PartitionName;
            DefaultPartitionId = entitySet.DefaultPartitionId;
            Page = entitySet.Page;
            PageSize = entitySet.PageSize;
            PageRecords = entitySet.PageRecords;
            TotalRecords = entitySet.TotalRecords;
            DataSourceName = entitySet.DataSourceName;
            DeploymentType = entitySet.DeploymentType;
            InstallScope = entitySet.InstallScope;
            foreach (Entity entity in entitySet.Entities)
            {
                Entity nEntity = sourceToTargetInstanceMap.ContainsKey(entity) ? sourceToTargetInstanceMap[entity] : new Entity(entity, copyKeys, copyClientId, sourceToTargetInstanceMap);
                                
                Entities.Add(nEntity);
            }
            foreach (Entity entity in entitySet.Removed) {
                Entity nEntity = sourceToTargetInstanceMap.ContainsKey(entity) ? sourceToTargetInstanceMap[entity] : new Entity(entity, copyKeys, copyClientId, sourceToTargetInstanceMap);
                               
                Removed.Add(nEntity);
            }
            ExecutionMarker = entitySet.ExecutionMarker;
        }
	
        /// <summary>
        /// Copies only the paging fields, data source name and marker; Name, the partition fields,
        /// deployment type and install scope keep their values. The entity objects are shared, so a
        /// change to one entity shows in both sets.
        /// </summary>
        public void CopyReferencesFrom(EntitySet entitySet) {                    
            Page = entitySet.Page;
            PageSize = entitySet.PageSize;
            PageRecords = entitySet.PageRecords;
            TotalRecords = entitySet.TotalRecords;
            DataSourceName = entitySet.DataSourceName;
            foreach (Entity entity in entitySet.Entities)
            {                                 
                Entities.Add(entity);
            }
            foreach (Entity entity in entitySet.Removed)
            {                                
                Removed.Add(entity);
            }
            ExecutionMarker = entitySet.ExecutionMarker;
        }

        /// <summary>
        /// Empties Removed as well, so a cleared set carries no pending removals; Page and PageSize
        /// keep their values.
        /// </summary>
        public void Clear() {            
            Entities.Clear();
            Removed.Clear();
            PageRecords = 0;
            TotalRecords = 0;
        }
	
        [Obsolete]
        public long GetTotalRecordCount() {
            return TotalRecords;
        }
        
        public long GetTotalRecords() {
            return TotalRecords;
        }

        public Entity GetEntity(int index) {
            // An index past the end returns null instead of throwing.
            if(Entities == null || index > (Entities.Count - 1)) {
                return null;
            }
            return Entities[index];
        }

        public IEnumerator<Entity> GetEnumerator()
        {
            return (IEnumerator<Entity>)Entities.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)Entities.GetEnumerator();
        }

        public List<Entity> GetEntities() {
            return Entities;
        }

        /// <summary>
        /// Adding the same observer twice puts it in the list twice.
        /// </summary>
        public void AddValueObserver(IEntityAttributeValueObserver valueObserver)
        {
            if(_valueObservers == null)
            {
                _valueObservers = new List<IEntityAttributeValueObserver>();
            }
            
            _valueObservers.Add(valueObserver);
        }

        /// <summary>
        /// List.Remove takes out one occurrence per call, so an observer added twice needs two
        /// calls.
        /// </summary>
        public void RemoveValueObserver(IEntityAttributeValueObserver valueObserver)
        {
            if(_valueObservers != null && _valueObservers.Contains(valueObserver))
            {
                _valueObservers.Remove(valueObserver);                    
            }
        }

        private void notifyValueObservers(EntityAttributeValueChangedArgs args)
        {
            if(_valueObservers != null && _valueObservers.Any())
            {
                foreach(IEntityAttributeValueObserver observer in _valueObservers)
                {
                    observer.OnValueChanged(args);
                }
            }
        }
    }
}
