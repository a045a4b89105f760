/*
 * Describes a data link with From and To paths, an optional single filter condition and an ordered
 * list of field maps. It also has ClearIfNoResult, CreateNewEntities and Append flags that default
 * to false, plus TargetEntityDefinition and DistinctPaths strings. Scalar settings live directly
 * in the properties. The filter and maps sit in wrapper collections, which onPropertiesSet
 * rebuilds from stored children or which are created when first needed.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using System.Linq;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.hub.definition.datalink
{
    /// <summary>
    /// Dynamically executes a query and maps the results to a new or existing entity.
    /// </summary>
    [Bindable(true)]
    public class EntityDataLink : DataLink, IFromDataLink, IBuild
    {
        protected static class Names
        {
            public const string Entity = "Entity";
            public const string From = "From";
            public const string To = "To";
            public const string Filter = "Filter";
            public const string Maps = "Maps";
            public const string CreateNewEntities = "CreateNewEntities";
            public const string TargetEntityDefinition = "TargetEntityDefinition";
            public const string Append = "Append";
            public const string DistinctPaths = "DistinctPaths";
        }

        /// <summary>
        /// Holds at most one filter condition. It is null until a filter is set or loaded.
        /// </summary>
        private ConditionCollection _filter;
        /// <summary>
        /// Ordered maps. This is null until a map is added, Prepare runs through IBuild, or a
        /// stored Maps child is loaded.
        /// </summary>
        private PropertiedCollection<EntityDataLinkMap> _maps;

        [Bindable(true)]
        public bool ClearIfNoResult() { return Properties.BoolOrDefault("ClearIfNoResult", false).Value; }
        public EntityDataLink ClearIfNoResult(bool clear) { Properties.Bool("ClearIfNoResult", clear); return this; }
        
        [Bindable(true)]
        public bool CreateNewEntities() { return Properties.BoolOrDefault(Names.CreateNewEntities, false).Value; }
        public EntityDataLink CreateNewEntities(bool createNewEntities) { Properties.Bool(Names.CreateNewEntities, createNewEntities); return this; }
        
        [Bindable(true)]
        public bool Append() { return Properties.BoolOrDefault(Names.Append, false).Value; }
        public EntityDataLink Append(bool append) { Properties.Bool(Names.Append, append); return this; }
        
        [Bindable(true)]
        public string DistinctPaths() { return Properties.String("DistinctPaths"); }
        public EntityDataLink DistinctPaths(string distinctPaths) { Properties.String("DistinctPaths", distinctPaths); return this; }
        
        [Bindable(true)]
        [EntityDefEditor(true,true)]
        public string TargetEntityDefinition() { return Properties.String(Names.TargetEntityDefinition); }
        public EntityDataLink TargetEntityDefinition(string targetEntityDefinition) { Properties.String(Names.TargetEntityDefinition, targetEntityDefinition); return this; }

        [Bindable(true)]
        public IOrdered<EntityDataLinkMap> Maps()
        {
            // Returns a shared empty list instead of null when no maps exist.
            return _maps ?? OrderedHelper<EntityDataLinkMap>.Empty;
        }
        public EntityDataLink Map(EntityDataLinkMap map)
        {
            createMaps();
            _maps?.Add(map);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string From() { return Properties.String(Names.From); }
        public EntityDataLink From(string from) { Properties.String(Names.From, from); return this; }

        [Bindable(true)]
        [PathEditor]
        public string To() { return Properties.String(Names.To); }
        public EntityDataLink To(string to) { Properties.String(Names.To, to); return this; }

        [Bindable(true)]
        public alnevan.galnelio.hub.condition.Condition Filter()
        {
            return _filter?.FirstOrDefault();
        }

        public EntityDataLink Filter(alnevan.galnelio.hub.condition.Condition filter)
        {
            // Clearing before adding keeps a single filter. Setting A then B leaves only B, and
            // passing null empties the list.
            _filter?.Clear();
            if (filter != null)
            {
                _filter = _filter ?? new ConditionCollection(Properties.New(Names.Filter));
                _filter.Add(filter);
            }
            return this;
        }

        public EntityDataLink() 
            : base("Entity") 
        { 
        }

        public EntityDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var filter = Properties.Properties(Names.Filter);
            if (filter != null)
            {
                _filter = new ConditionCollection(filter);
            }
            var maps = Properties.Properties(Names.Maps);
            if (maps != null)
            {
                _maps = new PropertiedCollection<EntityDataLinkMap>(maps);
            }
        }

        void createMaps()
        {
            if (_maps == null)
            {
                _maps = new PropertiedCollection<EntityDataLinkMap>(Properties.New(Names.Maps));
            }
        }

        /// <summary>
        /// The class lists IBuild again, so for calls through the interface this method replaces
        /// DataLink's IBuild.Prepare. That means createDependentPaths and the virtual Prepare hook
        /// are not reached from here; only the maps collection is ensured.
        /// </summary>
        void IBuild.Prepare()
        {
            createMaps();
        }

    }
}
