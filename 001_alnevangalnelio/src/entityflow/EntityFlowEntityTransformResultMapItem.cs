/*
 * One transform result: a source EntityIdentifier and the ordered EntityIdentifiers it became.
 * Each value is kept in two places, a typed field and a sub-collection of the item's Properties.
 * Setters write both places, and onPropertiesSet rebuilds the fields from loaded properties, so
 * items built in code and items loaded from properties look the same.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.entity;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.entityflow
{
    public class EntityFlowEntityTransformResultMapItem : Propertied
    {
        private static class Names
        {
            public const string EntityFlowEntityTransformResultMapItem = "EntityTransformEntityTransformResultMapItem";
            public const string SourceEntity = "SourceEntity";
            public const string Targets = "Targets";
        }

        protected EntityIdentifier _sourceEntity;
        protected EntityIdentifierCollection _targets;

        public EntityFlowEntityTransformResultMapItem() : base(Names.EntityFlowEntityTransformResultMapItem)
        {
        }

        public EntityFlowEntityTransformResultMapItem(PropertyCollection propertyCollection) :
            base(propertyCollection)
        {
        }

        public EntityIdentifier SourceEntity()
        {
            return _sourceEntity;
        }

        /// <summary>
        /// Stores the identifier and attaches its property collection under SourceEntity, so it
        /// travels with this item's properties. entityIdentifier must be non-null because its
        /// Properties are read. Returns this so calls can be chained.
        /// </summary>
        public EntityFlowEntityTransformResultMapItem SourceEntity(EntityIdentifier entityIdentifier)
        {
			_sourceEntity = entityIdentifier;
            Properties.Properties(Names.SourceEntity, _sourceEntity.Properties);
            return this;
        }

        /// <summary>
        /// Appends a target and creates the Targets sub-collection on first use, then returns this
        /// for chaining.
        /// </summary>
        public EntityFlowEntityTransformResultMapItem Target(EntityIdentifier target)
        {
            createTargets();
            _targets.Add(target);
            return this;
        }

        /// <summary>
        /// Never returns null; with no targets yet, an empty ordered sequence is returned.
        /// </summary>
        public IOrdered<EntityIdentifier> Targets()
        {
			IOrdered<EntityIdentifier> targets = _targets;
			return targets ?? OrderedHelper<EntityIdentifier>.Empty;
        }
  
        /// <summary>
        /// Fields are rebuilt only for sub-collections that are present. An absent one leaves the
        /// field as it was, so Targets() can still fall back to the empty sequence.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection sourceEntityIdentifierPropertyCollection = Properties.Properties(Names.SourceEntity);
            if (sourceEntityIdentifierPropertyCollection != null)
			{
                _sourceEntity = new EntityIdentifier(sourceEntityIdentifierPropertyCollection);
			}

            PropertyCollection targetCollectionPropertyCollection = Properties.Properties(Names.Targets);
            if (targetCollectionPropertyCollection != null)
			{
                _targets = new EntityIdentifierCollection(targetCollectionPropertyCollection);
			}

			base.onPropertiesSet();
        }

		private void createTargets()
		{
			if (_targets == null)
			{
                _targets = new EntityIdentifierCollection(Properties.New(Names.Targets));
			}
		}
    }
}
