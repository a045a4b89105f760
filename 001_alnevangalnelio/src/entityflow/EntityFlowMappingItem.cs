/*
 * A bindable mapping entry that adds one transform string to AppResourceBase and is loaded through
 * EntityFlowMappingItemLoader.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.loader;
using System.ComponentModel;

namespace alnevan.galnelio.entityflow
{ 
    [Bindable(true)]
    [Loader(typeof(EntityFlowMappingItemLoader))]
    public class EntityFlowMappingItem : AppResourceBase
    {
        private string _transform;

        [Bindable(true)]
        public string Transform
        {
            get
            {
                return _transform;
            }
            set
            {
                _transform = value;
            }
        }

        public EntityFlowMappingItem()
        {
        }

        /// <summary>
        /// Base state comes from the AppResourceBase copy constructor; Transform is then taken over
        /// from the source item.
        /// </summary>
        public EntityFlowMappingItem(EntityFlowMappingItem entityFlowMappingItem) :
            base(entityFlowMappingItem)
        {
            Transform = entityFlowMappingItem.Transform;
        }
    }
}
