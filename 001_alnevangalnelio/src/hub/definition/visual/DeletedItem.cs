/*
 * Defines a non-bindable visual that records a deleted entity as an entity id and a partition id
 * in its property collection. Both getters return null until set, and the setters take
 * non-nullable longs, so these values cannot be cleared through this class.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(false)]
    public class DeletedItem : Visual<DeletedItem>
    {
        public override string Type
        {
            get
            {
                return "DeletedItem";
            }
        }

        public DeletedItem() : base("DeletedItem") { }
        public DeletedItem(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Null when no id has been stored, so callers can tell an unset id from any real value.
        /// </summary>
        public long? DeletedEntityId()
        {
            return Properties.LongOrDefault("DeletedEntityId");
        }

        public DeletedItem DeletedEntityId(long deletedEntityId)
        {
            Properties.Long("DeletedEntityId", deletedEntityId);
            return this;
        }

        public long? DeletedEntityPartitionId()
        {
            return Properties.LongOrDefault("DeletedEntityPartitionId");
        }

        public DeletedItem DeletedEntityPartitionId(long deletedEntityPartitionId)
        {
            Properties.Long("DeletedEntityPartitionId", deletedEntityPartitionId);
            return this;
        }

        /// <summary>
        /// Protected rather than private, so subclasses can reuse these key strings.
        /// </summary>
        protected static class Names
        {
            public const string DeletedItem = "DeletedItem";
            public const string DeletedEntityId = "DeletedEntityId";
            public const string DeletedEntityPartitionId = "DeletedEntityPartitionId";
        }
    }
}
