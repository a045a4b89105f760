/*
 * A bindable, named set of transform mapping items plus a mapping type. It is loaded through
 * EntityFlowMappingLoader, and its copy constructor produces an independent list of items.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.loader;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.entityflow
{
    [Bindable(true)]
    [Loader(typeof(EntityFlowMappingLoader))]
    public class EntityFlowMapping : AppResourceBase
    {
        private List<EntityFlowMappingItem> _mappingItems;
        private EntityFlowMappingType _mappingType;

        [Bindable(true)]
        public List<EntityFlowMappingItem> MappingItems
        {
            get { return _mappingItems; }
            set { _mappingItems = value; }
        }

        [Bindable(true)]
        public EntityFlowMappingType MappingType
        {
            get { return _mappingType; }
            set { _mappingType = value; }
        }

        /// <summary>
        /// MappingItems starts as an empty list, so items can be added without a null check.
        /// </summary>
        public EntityFlowMapping()
        {
            MappingItems = new List<EntityFlowMappingItem>();
        }

        /// <summary>
        /// The copy gets a new list whose entries are new objects made by the EntityFlowMappingItem
        /// copy constructor, so adding or removing items on one mapping does not change the other.
        /// The source MappingItems must be non-null for the loop.
        /// </summary>
        public EntityFlowMapping(EntityFlowMapping entityFlowMapping) :
            base(entityFlowMapping)
        {
            Name = entityFlowMapping.Name;
            MappingType = entityFlowMapping.MappingType;
            MappingItems = new List<EntityFlowMappingItem>();
            foreach (EntityFlowMappingItem mappingItem in entityFlowMapping.MappingItems)
            {
                MappingItems.Add(new EntityFlowMappingItem(mappingItem));
            }
        }
    }
}
