/*
 * Wraps one change-template item action inside an item action info. The item is stored as a nested
 * property collection under the EmbeddedWorksheetChangeTemplateItem key and cached in _changeItem.
 * The setter writes both, and onPropertiesSet rebuilds the cached item from stored properties.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.embeddedworksheet.itemaction;
using alnevan.galnelio.hub.itemaction;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.embeddedworksheet.itemactioninfo
{
    public class EmbeddedWorksheetChangeTemplateItemActionInfo : ItemActionInfo
    {
        private EmbeddedWorksheetChangeTemplate _changeItem;
        public EmbeddedWorksheetChangeTemplateItemActionInfo() : base(nameof(EmbeddedWorksheetChangeTemplateItemActionInfo)) { }

        public EmbeddedWorksheetChangeTemplateItemActionInfo(PropertyCollection properties) : base(properties) { }

        public EmbeddedWorksheetChangeTemplate EmbeddedWorksheetChangeTemplateItem()
        {
            return _changeItem;
        }

        public EmbeddedWorksheetChangeTemplateItemActionInfo EmbeddedWorksheetChangeTemplateItem(EmbeddedWorksheetChangeTemplate changeItem)
        {
            // A null item hands null to the property store for this key and clears the cached
            // field.
            Properties.Properties(nameof(EmbeddedWorksheetChangeTemplateItem), changeItem?.Properties);
            _changeItem = changeItem;
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            property.PropertyCollection changeTemplateProperties = Properties.Properties(nameof(EmbeddedWorksheetChangeTemplateItem));
            // Without the nested key, the cached item is left unchanged.
            if(changeTemplateProperties != null)
            {
                _changeItem = new EmbeddedWorksheetChangeTemplate(changeTemplateProperties);
            }
        }
    }
}
