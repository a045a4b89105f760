/*
 * Wraps one reset-template item action inside an item action info. The item is stored as a nested
 * property collection under the EmbeddedWorksheetResetTemplateItem key and cached in _resetItem.
 * The setter writes both, and onPropertiesSet rebuilds the cached item from stored properties.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.embeddedworksheet.itemaction;
using alnevan.galnelio.hub.itemaction;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.embeddedworksheet.itemactioninfo
{
    public class EmbeddedWorksheetResetTemplateItemActionInfo : ItemActionInfo
    {
        private EmbeddedWorksheetResetTemplate _resetItem;

        public EmbeddedWorksheetResetTemplateItemActionInfo() : base(nameof(EmbeddedWorksheetResetTemplateItemActionInfo)) { }

        public EmbeddedWorksheetResetTemplateItemActionInfo(PropertyCollection properties) : base(properties) { }

        public EmbeddedWorksheetResetTemplate EmbeddedWorksheetResetTemplateItem()
        {
            return _resetItem;
        }

        public EmbeddedWorksheetResetTemplateItemActionInfo EmbeddedWorksheetResetTemplateItem(EmbeddedWorksheetResetTemplate resetItem)
        {
            // A null item hands null to the property store for this key and clears the cached
            // field.
            Properties.Properties(nameof(EmbeddedWorksheetResetTemplateItem), resetItem?.Properties);
            _resetItem = resetItem;
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            property.PropertyCollection resetTemplateProperties = Properties.Properties(nameof(EmbeddedWorksheetResetTemplateItem));
            // Without the nested key, the cached item is left unchanged.
            if(resetTemplateProperties != null)
            {
                _resetItem = new EmbeddedWorksheetResetTemplate(resetTemplateProperties);
            }
        }
    }
}
