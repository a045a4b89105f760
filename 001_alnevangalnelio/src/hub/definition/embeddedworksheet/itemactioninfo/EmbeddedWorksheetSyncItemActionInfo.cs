/*
 * Wraps one EmbeddedWorksheetSync item for an item action. The setter stores the item's properties
 * under the "EmbeddedWorksheetSyncItem" child and caches the object. onPropertiesSet rebuilds the
 * cached object from that child, so the getter returns items set in code and items loaded from
 * properties alike.
 */
using alnevan.galnelio.hub.definition.embeddedworksheet.itemaction;
using alnevan.galnelio.hub.itemaction;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.embeddedworksheet.itemactioninfo
{
    public class EmbeddedWorksheetSyncItemActionInfo : ItemActionInfo
    {
        private alnevan.galnelio.hub.definition.embeddedworksheet.itemaction.EmbeddedWorksheetSync _syncItem;
        public EmbeddedWorksheetSyncItemActionInfo()
            : base("EmbeddedWorksheetSyncItemActionInfo")
        {
        }

        public EmbeddedWorksheetSyncItemActionInfo(PropertyCollection properties)
            : base(properties)
        {
        }

        public alnevan.galnelio.hub.definition.embeddedworksheet.itemaction.EmbeddedWorksheetSync EmbeddedWorksheetSyncItem()
        {
            return _syncItem;
        }
        /// <summary>
        /// Passing null clears the cached item and passes null to Properties.Properties for the
        /// child.
        /// </summary>
        public EmbeddedWorksheetSyncItemActionInfo EmbeddedWorksheetSyncItem(alnevan.galnelio.hub.definition.embeddedworksheet.itemaction.EmbeddedWorksheetSync syncItem)
        {
            Properties.Properties("EmbeddedWorksheetSyncItem", syncItem == null ? null : syncItem.Properties);
            _syncItem = syncItem;
            return this;
        }

        /// <summary>
        /// Without a stored child, the cached item is left unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection syncItem;
            syncItem = Properties.Properties("EmbeddedWorksheetSyncItem");
            if (syncItem != null)
            {
                _syncItem = new EmbeddedWorksheetSync(syncItem);
            }
        }
    }
}
