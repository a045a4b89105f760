/*
 * Abstract base for mapper sets, each of which stores a target field path and an optional EntityOn
 * child. SetCollection's factory, Set.Create, picks the concrete set class from each stored node's
 * name. Subclasses hide On with a version that returns their own type. Field is not hidden, so it
 * returns Set and ends the typed chain.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.set
{
    public abstract class Set : Propertied
    {
        /// <summary>
        /// Cached wrapper for the On child node; it stays null until an EntityOn is set or loaded.
        /// </summary>
        private EntityOn _on;

        [Bindable(true)]
        [PathEditor]
        public string Field() => Properties.String(Names.Field);

        public Set Field(string field)
        {
            Properties.String(Names.Field, field);
            return this;
        }

        [Bindable(true)]
        public EntityOn On() => _on;

        /// <summary>
        /// Stores the EntityOn's property collection under On and caches the object; passing null
        /// stores null and clears the cache.
        /// </summary>
        public Set On(EntityOn on)
        {
            Properties.Properties(Names.On, on?.Properties);
            _on = on;
            return this;
        }

        public Set(string name) : base(name)
        {
        }

        public Set(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Rebuilds the cached EntityOn from a stored On node after loading.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var on = Properties.Properties(Names.On);

            if (on != null)
            {
                _on = new EntityOn(on);
            }
        }

        /// <summary>
        /// Maps node names to classes, so a node named Integer becomes an IntegerSet; any other
        /// name yields null rather than an exception.
        /// </summary>
        public new static Set Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Boolean":
                    return new BooleanSet(properties);

                case "Integer":
                    return new IntegerSet(properties);

                case "Number":
                    return new NumberSet(properties);

                case "Text":
                    return new TextSet(properties);

                default:
                    return null;
            }
        }

        public static class Names
        {
            public const string On = "On";
            public const string Field = "Field";
        }
    }

    public class SetCollection : PropertiedCollection<Set>
    {
        public SetCollection(string name) : base(name, Set.Create)
        {
        }

        public SetCollection(PropertyCollection properties) : base(properties, Set.Create)
        {
        }
    }
}
