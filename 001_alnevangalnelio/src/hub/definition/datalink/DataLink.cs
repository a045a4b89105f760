/*
 * Abstract base for data link definitions, keeping its settings in the property collection
 * inherited from Propertied. It exposes an optional single condition, an ordered list of dependent
 * paths, two flags and a name. onPropertiesSet rebuilds the condition and path wrappers from
 * stored child collections. IBuild.Prepare first makes sure the dependent paths collection exists
 * and then calls the virtual Prepare, which subclasses override to create their own child
 * collections.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.datalink
{
    public abstract class DataLink: Propertied, IBuild
    {

        protected static class Names
        {
            public const string Condition = "Condition";
            public const string DependentPaths = "DependentPaths";
            public const string RunOnInitialize = "RunOnInitialize";
            public const string DisablePropagation = "DisablePropagation";
        }

        /// <summary>
        /// Holds at most one condition. It is null until a condition is set or loaded.
        /// </summary>
        private ConditionCollection _condition;
        [Bindable(true)]
        public alnevan.galnelio.hub.condition.Condition Condition()
        {
            return _condition?.FirstOrDefault();
        }

        public DataLink Condition(alnevan.galnelio.hub.condition.Condition condition)
        {
            // Existing entries are cleared before adding, so the getter returns the latest
            // condition. A null argument leaves an empty collection.
            _condition?.Clear();
            if (condition != null)
            {
                _condition = _condition ?? new ConditionCollection(Properties.New(Names.Condition));
                _condition.Add(condition);
            }
            return this;
        }

        private PropertiedCollection<DataLinkDependentPath> _dependentPaths;
        [Bindable(true)]
        public IOrdered<DataLinkDependentPath> DependentPaths()
        {
            // A shared empty ordered list stands in when no collection exists, so callers need no
            // null check.
            return _dependentPaths ?? OrderedHelper<DataLinkDependentPath>.Empty;
        }
        public DataLink DependentPath(DataLinkDependentPath dependentPath)
        {
            createDependentPaths();
            _dependentPaths?.Add(dependentPath);
            return this;
        }

        
        [Bindable(true)]
        public bool RunOnInitialize() { return Properties.BoolOrDefault(Names.RunOnInitialize, false).Value; }
        public DataLink RunOnInitialize(bool value) { Properties.Bool(Names.RunOnInitialize, value); return this; }


        [Bindable(true)]
        public bool DisablePropagation() { return Properties.BoolOrDefault(Names.DisablePropagation, false).Value; }
        public DataLink DisablePropagation(bool value) { Properties.Bool(Names.DisablePropagation, value); return this; }

        [Bindable(true)]
        public string Name() { return Properties.String("Name"); }
        public DataLink Name(string name) { Properties.String("Name", name); return this; }

        public DataLink(string name)
           : base(name)
        {
        }

        public DataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        public void SetDependentPaths(IEnumerable<DataLinkDependentPath> dependentPaths)
        {
            createDependentPaths();
            // Replaces rather than appends. Existing paths are cleared first, and a null argument
            // leaves the list empty.
            _dependentPaths.Clear();
            if (dependentPaths != null)
            {
                _dependentPaths.AddRange(dependentPaths);
            }
        }

        protected override void onPropertiesSet()
        {
            // Only child collections already present in the stored properties get wrappers here.
            // The others stay null until a setter or Prepare creates them.
            base.onPropertiesSet();
            var condition = Properties.Properties(Names.Condition);
            if (condition != null)
            {
                _condition = new ConditionCollection(condition);
            }
            var dependentPaths = Properties.Properties(Names.DependentPaths);
            if (dependentPaths != null)
            {
                _dependentPaths = new PropertiedCollection<DataLinkDependentPath>(dependentPaths);
            }
        }

        void createDependentPaths()
        {
            if (_dependentPaths == null)
            {
                _dependentPaths = new PropertiedCollection<DataLinkDependentPath>(
                    Properties.New(Names.DependentPaths));
            }
        }
        protected virtual void Prepare()
        {

        }
        void IBuild.Prepare()
        {
            // Runs before the subclass hook, so a built link carries a DependentPaths child even
            // when no path was added.
            createDependentPaths();
            Prepare();
        }
    }
}
