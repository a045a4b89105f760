/*
 * Generic base for resolves that work on related entities, holding a source path, a sync flag, an
 * optional per-source condition and a nested Mapper. The type parameter is the concrete subclass,
 * so the fluent setters return that subclass. Because the cast uses as, a subclass must pass
 * itself as T or the setters return null. The condition and mapper children are cached as wrapper
 * objects that onPropertiesSet rebuilds from stored nodes.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.mapper.resolve
{
    public abstract class EntityResolve<T> : Resolve where T : Resolve
    {
        private ConditionCollection _eachSourceCondition;
        /// <summary>
        /// Cached wrapper for the Mapper child node, so repeated reads return the same instance.
        /// </summary>
        private Mapper _mapper;

        [Bindable(true)]
        public Condition EachSource() => _eachSourceCondition?.FirstOrDefault();

        [Bindable(true)]
        [PathEditor]
        public string FromPath() => Properties.String(Names.FromPath);

        [Bindable(true)]
        public bool? Sync() => Properties.BoolOrDefault(Names.Sync, null);

        [Bindable(true)]
        public Mapper Mapper() => _mapper;

        public T EachSource(Condition eachSource)
        {
            setEachSource(eachSource);
            return this as T;
        }

        public T FromPath(string fromPath)
        {
            Properties.String(Names.FromPath, fromPath);
            return this as T;
        }

        public T Sync(bool? sync)
        {
            Properties.Bool(Names.Sync, sync);
            return this as T;
        }
        
        public T Mapper(Mapper mapper)
        {
            // Stores the mapper's property collection under Mapper and caches the object for
            // Mapper(); null stores null and clears the cache.
            Properties.Properties(Names.Mapper, mapper?.Properties);
            _mapper = mapper;
            return this as T;
        }

        public EntityResolve(string name) : base(name)
        {
        }

        public EntityResolve(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// The base call runs first, then the EachSource and Mapper wrappers are rebuilt only for
        /// nodes present in the loaded data.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var eachSource = Properties.Properties(Names.EachSource);
            if(eachSource != null) _eachSourceCondition = new ConditionCollection(eachSource);

            var mapper = Properties.Properties(Names.Mapper);
            if (mapper != null) _mapper = new Mapper(mapper);
        }

        /// <summary>
        /// The first call creates the EachSource collection and attaches it; later calls reuse and
        /// clear it, so at most one condition is held and null leaves an empty node.
        /// </summary>
        protected void setEachSource(Condition eachSource)
        {
            if (_eachSourceCondition == null)
            {
                _eachSourceCondition = new ConditionCollection(Names.EachSource);
                Properties.Properties(Names.EachSource, _eachSourceCondition.Properties);
            }
            else
            {
                _eachSourceCondition.Clear();
            }

            if (eachSource != null)
            {
                _eachSourceCondition.Add(eachSource);
            }
        }

        static class Names
        {
            public const string EachSource = "EachSource";
            public const string FromPath = "FromPath";
            public const string Sync = "Sync";
            public const string Mapper = "Mapper";
        }
    }
}
