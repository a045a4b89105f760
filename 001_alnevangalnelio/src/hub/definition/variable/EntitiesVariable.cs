using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.Linq;
using System.ComponentModel;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Gets a list of entities and provides them to a variable set. 
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class EntitiesVariable : Variable<EntitiesVariable>, IBuild
    {
        /// <summary>
        /// Holds at most one condition in practice, because setWhere clears the collection before
        /// it adds.
        /// </summary>
        private ConditionCollection _where;
        private alnevan.galnelio.hub.query.Query _query;
        /// <summary>
        /// Created on demand by createPartition during IBuild.Prepare when no partition has been
        /// set.
        /// </summary>
        private VariablePartition _partition;

        private DataVariableEntity _entity;
        private EntitiesIndex _entitiesIndex;
        private SortCollection _sorts;

        /// <summary>
        /// Stored property keys; EntitiesIndex, Ids, FindParents and FindChildren are written as
        /// literals instead of using these constants.
        /// </summary>
        private static class Names
        {
            public const string Entities = "Entities";
            public const string EntityDef = "EntityDef";
            public const string Where = "Where";
            public const string Query = "Query";
            public const string Path = "Path";
            public const string Take = "Take";
            public const string Skip = "Skip";
            public const string Sorts = "Sorts";
            public const string Distinct = "Distinct";
            public const string Id = "Id";
            public const string Partition = "Partition";
            public const string InvolveDisabled = "InvolveDisabled";
            public const string AppendMode = "AppendMode";
            public const string TotalCountVariable = "TotalCountVariable";
            public const string CountVariable = "CountVariable";
            public const string Entity = "Entity";
        }

  
        /// <summary>
        /// Gets the entity that was used to load a list of entities from or to storage.
        /// </summary>
        /// <returns>The entity</returns>
        [Bindable(true)]
        public DataVariableEntity Entity() => _entity;

        /// <summary>
        /// Sets the entity that is used to load entities from or to storage.
        /// </summary>
        /// <param name="entity">The entity</param>
        public EntitiesVariable Entity(DataVariableEntity entity)
        {
            _entity = entity;
            // The field and the stored child bag are set together; null removes the entity from
            // the stored definition.
            Properties.Properties(Names.Entity, (entity == null) ? null : entity.Properties);
            return this;
        }


        /// <summary>
        /// Gets the entities index that was used to load index variables from entities.
        /// </summary>
        /// <returns>The entity</returns>
        [Bindable(true)]
        public EntitiesIndex EntitiesIndex() => _entitiesIndex;

        /// <summary>
        /// Sets the entities index option that is used to create local index entities from entities for later access.
        /// </summary>
        /// <param name="entitiesIndex">The entities Index</param>
        public EntitiesVariable EntitiesIndex(EntitiesIndex entitiesIndex)
        {
            _entitiesIndex = entitiesIndex;
            // Null clears the stored index options, so that no local index is produced.
            Properties.Properties("EntitiesIndex", (entitiesIndex == null) ? null : entitiesIndex.Properties);
            return this;
        }
        /// <summary>
        /// Gets the entity definition of the source entities.
        /// </summary>
        /// <returns>the storage provider entity that obtains the entities for the list.</returns>
        [EntityDefEditor(true, true)]
        [Bindable(true)]
        public string EntityDef() => Properties.String(Names.EntityDef);

        /// <summary>
        /// Sets the entity definition of the source entities.
        /// </summary>
        /// <param name="entityDef">the storage provider entity that obtains the entities for the list</param>
        /// <returns>Returns this (EntitiesVariable)</returns>
        public EntitiesVariable EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }


        /// <summary>
        /// Gets the id that should be used to load a single entity for the list.
        /// </summary>
        /// <remarks>
        /// This is useful for subscription loops.
        /// </remarks>
        /// <returns>the string id</returns>
        [ExpressionEditor]
        [Bindable(true)]
        public string Id() => Properties.String(Names.Id);

        /// <summary>
        /// Sets the id of an entity to load as the list entity.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Returns this (EntitiesVariable)</returns>
        public EntitiesVariable Id(string id)
        {
            Properties.String(Names.Id, id);
            return this;
        }

        /// <summary>
        /// Gets the ids with which a list of entities should be loaded for this EntitiesVariable.
        /// </summary>
        /// <returns>the string id</returns>
        public string Ids() => Properties.String("Ids");

        /// <summary>
        /// Sets the ids of an list of entities to load as the list entity.
        /// </summary>
        /// <param name="ids">The ids of list of entities to be loaded.</param>
        /// <returns>Returns this object with updated id properties.</returns>
        public EntitiesVariable Ids(string ids)
        {
            Properties.String("Ids", ids);
            return this;
        }

        /// <summary>
        /// Gets the path to the entity collection that the entities should be retrieved from. 
        /// </summary>
        /// <returns>the string path</returns>
        [PathEditor]
        [Bindable(true)]
        public string Path() => Properties.String(Names.Path);

        /// <summary>
        /// Sets the path to the entity collection that the entities should be retrieved from. 
        /// </summary>
        /// <param name="path">The string path</param>
        /// <returns>Returns this (EntitiesVariable)</returns>
        public EntitiesVariable Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Gets whether disabled entities should be involved when the entities are retrieved. 
        /// </summary>
        /// <returns>the involve disabled flag</returns>
        [Bindable(true)]
        public bool? InvolveDisabled() => Properties.BoolOrDefault(Names.InvolveDisabled);

        /// <summary>
        /// Sets whether disabled entities should be involved when the entities are retrieved. 
        /// </summary>
        /// <param name="disableInvolve">The involve disabled flag</param>
        /// <returns>Returns this (EntitiesVariable)</returns>
        public EntitiesVariable InvolveDisabled(bool? disableInvolve)
        {
            // Null removes the setting, so the getter returns null and the evaluator's default
            // applies.
            Properties.Bool(Names.InvolveDisabled, disableInvolve);
            return this;
        }

        /// <summary>
        /// Determines if when the list is run if the previously run list should be a subset of those entities.
        /// </summary>
        /// <returns>A boolean that is true if we append the list from a previous instance of the list, false otherwise</returns>
        /// <remarks>
        /// If the list already contains entities, we should append our newly found entities to the end of the list.
        /// Otherwise the entities should just replace the empty string in 'result'
        /// </remarks>
        [Bindable(true)]
        public bool? AppendMode() => Properties.BoolOrDefault(Names.AppendMode);


        /// <summary>
        /// Determines whether to append a list of entities from a previous instance of the the this list.
        /// </summary>
        /// <param name="appendMode">Boolean is true if we append the list from a previous instance of the list, false otherwise</param>
        /// <returns> this list variable </returns>
        /// <remarks>
        /// If the list already contains entities, we should append our newly found entities to the end of the list.
        /// Otherwise the entities should just replace the empty string in 'result'
        /// </remarks>
        public EntitiesVariable AppendMode(bool? appendMode)
        {
            Properties.Bool(Names.AppendMode, appendMode);
            return this;
        }

        /// <summary>
        /// Gets the variable path in which the count of entities is to be stored.
        /// </summary>
        /// <returns> string variable path </returns>
        [Bindable(true)]
        public string CountVariable() => Properties.String(Names.CountVariable);

        /// <summary>
        /// Sets the variable path in which the count of entities is to be stored.
        /// </summary>
        /// <param name="countVariable"> the variable path in which count of entities is to be stored</param>
        /// <returns> returns this list variable</returns>
        public EntitiesVariable CountVariable(string countVariable)
        {
            Properties.String(Names.CountVariable, countVariable);
            return this;
        }

        /// <summary>
        /// Gets the variable path in which the count of total entities is to be stored.
        /// </summary>
        /// <returns> string variable path </returns>
        [Bindable(true)]
        public string TotalCountVariable() => Properties.String(Names.TotalCountVariable);

        /// <summary>
        /// Sets the variable path in which the count of total entities is to be stored.
        /// </summary>
        /// <param name="countVariable"> the variable path in which count of entities is to be stored</param>
        /// <returns> returns this list variable</returns>
        public EntitiesVariable TotalCountVariable(string countVariable)
        {
            Properties.String(Names.TotalCountVariable, countVariable);
            return this;
        }

        /// <summary>
        /// Creates a Condition for an entity to qualify for this list.
        /// </summary>
        /// <returns>A Condition that any entities should meet to qualify for this list.</returns>
        [Bindable(true)]
        public Condition Where()
        {
            // Read into a local so the null check and the read see the same reference.
            ConditionCollection where = _where;
            if (where == null)
                return null;

            // Ensure that we only return the first item.
            return where.FirstOrDefault();
        }

        /// <summary>
        /// Overrides any Wheres on this list with a new (single) condition.
        /// </summary>
        /// <param name="where">The condition that this list should look for.</param>
        /// <returns>Returns this (EntitiesVariable)</returns>
        public EntitiesVariable Where(Condition where)
        {
            // Replaces rather than adds, so a fluent chain keeps only the last condition given.
            setWhere(where);
            return this;
        }

        /// <summary>
        /// Associates a query with this entities variable
        /// </summary>
        /// <returns> Returns the query of the entities variable </returns>
        [Bindable(true)]
        public alnevan.galnelio.hub.query.Query Query() => _query;
        
        public EntitiesVariable Query(alnevan.galnelio.hub.query.Query query) 
        {
            // The bag is written before the field, which keeps both in step for null as well as
            // for a query.
            Properties.Properties(Names.Query, query == null ? null : query.Properties);
            _query = query;
            return this;
        }

        /// <summary>
        /// Gets the info how list entities in set should be partitioned. Useful for hierarchical lists of entities
        /// e.g. Folders and Files.
        /// </summary>
        [Bindable(true)]
        public VariablePartition Partition() => _partition;

        /// <summary>
        /// Overrides the partition to reorganize entities into lists.
        /// </summary>
        /// <param name="partition">A reorganize instance</param>
        /// <returns>this</returns>
        public EntitiesVariable Partition(VariablePartition partition)
        {
            // Null clears the partition, but IBuild.Prepare creates a default partition again.
            _partition = partition;
            Properties.Properties(Names.Partition, (partition == null) ? null : partition.Properties);
            return this;
        }

        /// <summary>
        /// Gets the number of entities that should be skipped. (starting point)
        /// </summary>
        public int? Skip() => Properties.IntOrDefault(Names.Skip);

        /// <summary>
        /// Sets the number of entities that should be skipped.
        /// </summary>
        /// <param name="skip">Number of entities to skip</param>
        public EntitiesVariable Skip(int? skip)
        {
            // Null removes the setting; together with Take this pages the list, for example Skip
            // 20 and Take 10 returns items 21 to 30.
            Properties.Int(Names.Skip, skip);
            return this;
        }

        /// <summary>
        /// Gets the number of entries to TAKE from a list 
        /// </summary>
        public int? Take() => Properties.IntOrDefault(Names.Take);

        /// <summary>
        /// Sets the number of entries to TAKE from a list.
        /// </summary>
        /// <param name="take">The number of entries to take from a list.</param>
        public EntitiesVariable Take(int? take)
        {
            Properties.Int(Names.Take, take);
            return this;
        }

        /// <summary>
        /// Gets if the distinct flag is enabled for this list.
        /// </summary>
        public bool? Distinct() => Properties.BoolOrDefault(Names.Distinct);

        /// <summary>
        /// Sets if the distinct flag is enabled for this list.
        /// </summary>.
        public EntitiesVariable Distinct(bool? distinct)
        {
            Properties.Bool(Names.Distinct, distinct);
            return this;
        }

        /// <summary>
        /// Set flag to find parents within the entity
        /// </summary>
        public bool FindParents() => Properties.BoolOrDefault("FindParents", false).GetValueOrDefault();

        /// <summary>
        /// Set parents within the entity
        /// </summary>
        public EntitiesVariable FindParents(bool findParents)
        {
            Properties.Bool("FindParents", findParents);
            return this;
        }

        /// <summary>
        /// Set flag to find children within the entity
        /// </summary>
        public bool FindChildren() => Properties.BoolOrDefault("FindChildren", false).GetValueOrDefault();

        /// <summary>
        /// Set children within the entity
        /// </summary>
        /// <param name="findChildren">flag of children within the entity</param>        
        public EntitiesVariable FindChildren(bool findChildren)
        {
            Properties.Bool("FindChildren", findChildren);
            return this;
        }


        /// <summary>
        /// Creates an instance of the Entities Variable.
        /// </summary>
        public EntitiesVariable()
            : base("Entities")
        {
        }

        /// <summary>
        /// Creates an instance of the Entities Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public EntitiesVariable(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Rebuilds each cached child object from its stored bag. When a bag is missing, the field
        /// is left unchanged rather than reset to null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var where = Properties.Properties(Names.Where);
            if (where != null)
                _where = new ConditionCollection(where);

            
            var query = Properties.Properties(Names.Query);
            if(query != null)
                _query = new alnevan.galnelio.hub.query.Query(query);

            var partition = Properties.Properties(Names.Partition);
            if (partition != null)
                _partition = new VariablePartition(partition);

            var entity = Properties.Properties(Names.Entity);
            if (entity != null)
                _entity = new DataVariableEntity(entity);

            var entitiesIndex = Properties.Properties("EntitiesIndex");
            if (entitiesIndex != null)
                _entitiesIndex = new EntitiesIndex(entitiesIndex);
            
            var sorts= Properties.Properties(Names.Sorts);
            if (sorts != null)
                _sorts = new SortCollection(sorts);
        }

        /// <summary>
        /// Sets (overrides) the conditions of this list.
        /// </summary>
        /// <param name="where"></param>
        private void setWhere(Condition where)
        {
            // The Where bag is created only on first use, so a list with no condition stores no
            // Where entry.
            if (_where == null)
            {
                _where = new ConditionCollection(Properties.New(Names.Where));
            }
            else
            {
                // Clears in place, which keeps the same bag attached to Properties.
                _where.Clear();
            }

            // A null condition leaves an empty Where bag, so Where() returns null.
            if (where != null)
            {
                _where.Add(where);
            }
        }

        protected void createPartition()
        {
            if (_partition == null)
            {
                Partition(new VariablePartition());
            }
        }

        /// <summary>
        /// Runs before building. It makes sure a partition and a sort collection exist, so later
        /// code can use them without null checks.
        /// </summary>
        void IBuild.Prepare()
        {
            createPartition();
            createSorts();
        }

        /// <summary>
        /// Returns any sorts that this condition has been defined with.
        /// </summary>
        /// <returns>an array of sorts</returns>
        [Bindable(true)]
        public IOrdered<Sort> Sorts()
        {
            // Gives back a shared empty set when no sorts exist, so callers never receive null.
            var sorts = _sorts as IOrdered<Sort>;
            return sorts ?? OrderedHelper<Sort>.Empty;
        }

        /// <summary>
        /// Adds a new sort to this list.
        /// </summary>
        /// <param name="sort">The sort to add</param>
        /// <returns>this</returns>
        public EntitiesVariable Sort(Sort sort)
        {
            addSort(sort);
            return this;
        }


        /// <summary>
        /// Registers a property to sort by for this list, useful when this list is populating a grid or a list.
        /// </summary>
        /// <param name="path">The full path to the property that the sort should sort by.</param>
        /// <returns>A Sortbuilder that we can sort direction from.</returns>
        public SortBuilder<EntitiesVariable> Sort(string path)
        {
            // The builder calls addSort once a direction is chosen, so no sort is added until
            // then.
            return new SortBuilder<EntitiesVariable>(this, addSort, path);
        }

        /// <summary>
        /// Removes a sort from this list so that it does not sort by it.
        /// </summary>
        /// <param name="sort">The sort to remove</param>
        /// <returns>this</returns>
        public EntitiesVariable RemoveSort(Sort sort)
        {
            // Does nothing when no sorts have been created yet.
            _sorts?.Remove(sort);
            return this;
        }

        /// <summary>
        /// Removes all sorts for this list so that it does not sort on any property.
        /// </summary>
        /// <returns>this</returns>
        public EntitiesVariable ClearSorts()
        {
            if (_sorts != null)
                _sorts.Clear();
            return this;
        }

        /// <summary>
        /// Called by the sortbuilders and the Sort(...) function to add another sort to this list.
        /// </summary>
        /// <param name="sort"></param>
        private void addSort(Sort sort)
        {
            // Creates the collection before adding to it, since no sort collection may exist yet.
            createSorts();
            _sorts.Add(sort);
        }

        /// <summary>
        /// The Sorts bag is created only on first use, which keeps definitions without sorts free
        /// of an empty entry.
        /// </summary>
        protected void createSorts()
        {
            if (_sorts == null)
                _sorts = new SortCollection(Properties.New(Names.Sorts));
        }
    }


}
