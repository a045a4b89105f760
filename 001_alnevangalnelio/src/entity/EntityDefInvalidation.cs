/*
 * Gives two forms of an invalidation setting. EntityDefInvalidation is a plain object with Name
 * and Suppress properties. EntityDefInvalidationPropertied keeps the same two values in a property
 * collection, with fluent getters and setters that return this. The StringProperty and
 * BoolProperty attributes on the second class name the same keys its accessors read and write.
 */
using System;
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.entity
{
    public class EntityDefInvalidation
    {
        public EntityDefInvalidation() { }
        /// <summary>
        /// Copies Name and Suppress from the given instance, so the argument must not be null.
        /// </summary>
        public EntityDefInvalidation(EntityDefInvalidation invalidation)
        {
            Name = invalidation.Name;
            Suppress = invalidation.Suppress;
        }
        
        public string Name { get; set; }
        public bool Suppress { get; set; }
    }
    [StringProperty("Name")]
    [BoolProperty("Suppress")]
    [Bindable(true)]
    public class EntityDefInvalidationPropertied : Propertied, IBuild
    {
        /// <summary>
        /// Every instance built this way passes the same fixed name to the base; the other
        /// constructor wraps an existing collection.
        /// </summary>
        public EntityDefInvalidationPropertied() : base("EntityDefInvalidationPropertied")
        {
        }
        
        public EntityDefInvalidationPropertied(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Name() => Properties.String("Name");
        public EntityDefInvalidationPropertied Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public bool Suppress() => Properties.BoolOrDefault("Suppress", false).Value;
        public EntityDefInvalidationPropertied Suppress(bool suppress)
        {
            Properties.Bool("Suppress", suppress);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

        }
        
        void IBuild.Prepare()
        {
        }
    }
}
