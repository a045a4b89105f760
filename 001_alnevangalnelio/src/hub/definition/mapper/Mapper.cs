/*
 * Mapper is the root of a mapping definition: a name, an ordered list of resolves, an optional
 * AutoResolve and an ordered list of sets, all stored in its property collection. Child lists are
 * wrapped in typed collection objects. These are created lazily when the first item is added,
 * rebuilt from stored nodes in onPropertiesSet, or forced into existence by IBuild.Prepare.
 * Readers get an empty ordered list rather than null when a list was never created.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.mapper.resolve;
using alnevan.galnelio.hub.definition.mapper.set;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using Set = alnevan.galnelio.hub.definition.mapper.set.Set;

namespace alnevan.galnelio.hub.definition.mapper
{
    [Bindable(true)]
    public class Mapper : Propertied, IBuild
    {
        /// <summary>
        /// Wrappers over child property nodes; each stays null until it is created by an add, by
        /// Prepare or by loading.
        /// </summary>
        private ResolveCollection _resolves;
        private AutoResolve _autoResolve;
        private set.SetCollection _sets;

        [Bindable(true)]
        public string Name() => Properties.String(Names.Name);

        public Mapper Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// Falls back to a shared empty list, so callers need no null check.
        /// </summary>
        [Bindable(true)]
        public IOrdered<Resolve> Resolves() => _resolves ?? OrderedHelper<Resolve>.Empty;

        public Mapper Resolve(Resolve resolve)
        {
            createResolves();
            _resolves.Add(resolve);
            return this;
        }

        [Bindable(true)]
        public AutoResolve AutoResolve() => _autoResolve;

        /// <summary>
        /// Stores the child's property collection under AutoResolve and keeps the object so the
        /// getter returns the same instance; passing null stores null and drops the cached object.
        /// </summary>
        public Mapper AutoResolve(AutoResolve autoResolve)
        {
            Properties.Properties(Names.AutoResolve, autoResolve?.Properties);
            _autoResolve = autoResolve;
            return this;
        }

        [Bindable(true)]
        public IOrdered<Set> Sets() => _sets ?? OrderedHelper<Set>.Empty;

        public Mapper Set(Set set)
        {
            createSets();
            _sets.Add(set);
            return this;
        }

        public Mapper() : base(Names.Mapper)
        {
        }

        public Mapper(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Factory handed to MapperCollection so that stored Mapper nodes become Mapper instances.
        /// </summary>
        internal new static Mapper Create(PropertyCollection properties) => new Mapper(properties);

        protected void createResolves()
        {
            if (_resolves == null)
            {
                _resolves = new ResolveCollection(Properties.New(Names.Resolves));
            }   
        }

        protected void createSets()
        {
            if (_sets == null)
            {
                _sets = new SetCollection(Properties.New(Names.Sets));
            }
        }

        /// <summary>
        /// Each child node is wrapped only if it exists in the loaded properties; an absent node
        /// leaves its field null until first use.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var resolves = Properties.Properties(Names.Resolves);
            if(resolves != null) _resolves = new ResolveCollection(resolves);

            var autoResolve = Properties.Properties(Names.AutoResolve);
            if (autoResolve != null) _autoResolve = new AutoResolve(autoResolve);

            var sets = Properties.Properties(Names.Sets);
            if(sets != null) _sets = new SetCollection(sets);
        }

        /// <summary>
        /// Creates both list nodes even when they stay empty; the AutoResolve node is not created
        /// here.
        /// </summary>
        void IBuild.Prepare()
        {
            createResolves();
            createSets();
        }

        public static class Names
        {
            public const string Mapper = "Mapper";
            public const string Name = "Name";
            public const string Resolves = "Resolves";
            public const string AutoResolve = "AutoResolve";
            public const string Sets = "Sets";
        }
    }
}
