/*
 * Describes a snapshot as an ordered collection of entities plus an on/off flag, where each entity
 * names an entity definition and a subdirectory. All values live in the underlying property
 * collection, and the Bindable marks expose the getters for data binding.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.app.snapshot
{
    [Bindable(true)]
    public class Entity : Propertied
    {
        [Bindable(true)][EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public Entity EntityDef(string value)
        {
            Properties.String("EntityDef", value);
            return this;
        }

        [Bindable(true)]
        public string Subdirectory()
        {
            return Properties.String("Subdirectory");
        }

        public Entity Subdirectory(string value)
        {
            Properties.String("Subdirectory", value);
            return this;
        }

        /// <summary>
        /// A new entity is created under the property name "Entity"; the other constructor wraps an
        /// existing collection instead.
        /// </summary>
        public Entity() : base("Entity")
        {
        }

        public Entity(PropertyCollection properties) : base(properties)
        {
        }
    }

    [Bindable(true)]
    [IsCollection(new Type[] { })]
    public class Snapshot : PropertiedCollection<Entity>
    {
        [Bindable(true)]
        public bool Enabled()
        {
            // A snapshot with no stored flag reads as disabled.
            return Properties.BoolOrDefault("Enabled", false).Value;
        }

        public Snapshot Enabled(bool value)
        {
            Properties.Bool("Enabled", value);
            return this;
        }

        public Snapshot() : base("Snapshot")
        {
        }

        public Snapshot(PropertyCollection properties) : base(properties)
        {
        }
    }
}
