/*
 * Abstract base for query processors. It keeps the processor name in the property collection and
 * offers Prepare hooks that do nothing unless a subclass overrides them.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.processor
{
    public abstract class Processor : Propertied
    {
        /* STATIC FIELDS */
        private static class Names
        {
            public const string Name = "Name";
        }

        /* PROPERTIES */

        [Bindable(bindable: true)] //we mark these with bindable so that the entity_test can be generated for sqr for SubTemplateTest
        public virtual string Name() { return Properties.String(Names.Name); }

        public virtual Processor Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// Get-only and never assigned here, so it reads null unless a subclass overrides it.
        /// </summary>
        public virtual bool? ImplicitsRequired { get; }

        /* METHODS */
        public virtual void Prepare(Query query, long? partitionId)
        {
        }

        /// <summary>
        /// Drops partitionId and forwards domainPartitionId as the two-argument overload's
        /// partitionId.
        /// </summary>
        public virtual void Prepare(Query query, long? domainPartitionId, long? partitionId)
        {
            Prepare(query, domainPartitionId);
        }

        /* CONSTRUCTORS */
        public Processor(string name) : base(name) { }
        public Processor(PropertyCollection properties) : base(properties) { }
    }
}
