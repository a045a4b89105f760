/*
 * Holds the transform results of an entity flow, each pairing a source entity with its targets, as
 * a property-backed collection, and offers linear lookups by target transform identifier or by
 * source entity id. Both constructors give createResultMapItem to the base class as the factory
 * that turns a PropertyCollection into an item.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.entityflow
{
    public class EntityFlowEntityTransformResultCollection : PropertiedCollection<EntityFlowEntityTransformResultMapItem>
    {
        public EntityFlowEntityTransformResultCollection(string name) 
            : base(name, createResultMapItem)
        {
        }

        public EntityFlowEntityTransformResultCollection(PropertyCollection properties) 
            : base(properties, createResultMapItem)
        {
        }

        private static EntityFlowEntityTransformResultMapItem createResultMapItem(PropertyCollection properties) 
        { 
            return new EntityFlowEntityTransformResultMapItem(properties); 
        }

        /// <summary>
        /// Scans the items in order and, inside each, its targets. The first item with any target
        /// whose TransformIdentifier equals the argument is returned; null means no match. An item
        /// without targets is passed over because Targets() gives an empty sequence.
        /// </summary>
        public EntityFlowEntityTransformResultMapItem FindMatchByTargetTransformIdentifier(string transformIdentifier)
        {
            foreach (EntityFlowEntityTransformResultMapItem resultMapItem in this)
            {
                foreach (EntityIdentifier entityIdentifier in resultMapItem.Targets())
                {
                    if (entityIdentifier.TransformIdentifier().Equals(transformIdentifier))
                    {
                        return resultMapItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first item whose source entity has the given id, or null. Every item scanned
        /// needs a source entity set, since EntityId() is called on what SourceEntity() returns.
        /// </summary>
        public EntityFlowEntityTransformResultMapItem FindMatchBySourceEntityId(long sourceEntityId)
        {
            foreach (EntityFlowEntityTransformResultMapItem resultMapItem in this)
            {
				if (resultMapItem.SourceEntity().EntityId() == sourceEntityId)
					return resultMapItem;
            }

            return null;
        }
    }
}
