/*
 * Wraps one download item action inside an item action info. The item is stored as a nested
 * property collection under the EmbeddedWorksheetDownloadItem key and cached in _downloadItem. The
 * setter writes both, and onPropertiesSet rebuilds the cached item from stored properties.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.embeddedworksheet.itemaction;
using alnevan.galnelio.hub.itemaction;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.embeddedworksheet.itemactioninfo
{
    public class EmbeddedWorksheetDownloadItemActionInfo : ItemActionInfo
    {
        private EmbeddedWorksheetDownload _downloadItem;
        public EmbeddedWorksheetDownloadItemActionInfo() : base(nameof(EmbeddedWorksheetDownloadItemActionInfo)) { }

        public EmbeddedWorksheetDownloadItemActionInfo(PropertyCollection properties) : base(properties) { }

        public EmbeddedWorksheetDownload EmbeddedWorksheetDownloadItem()
        {
            return _downloadItem;
        }

        public EmbeddedWorksheetDownloadItemActionInfo EmbeddedWorksheetDownloadItem(EmbeddedWorksheetDownload downloadItem)
        {
            // A null item hands null to the property store for this key and clears the cached
            // field.
            Properties.Properties(nameof(EmbeddedWorksheetDownloadItem), downloadItem?.Properties);
            _downloadItem = downloadItem;
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            property.PropertyCollection downloadProperties = Properties.Properties(nameof(EmbeddedWorksheetDownloadItem));
            // Without the nested key, the cached item is left unchanged.
            if(downloadProperties != null)
            {
                _downloadItem = new EmbeddedWorksheetDownload(downloadProperties);
            }
        }
    }
}
