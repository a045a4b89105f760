/*
 * Names of the XML element and attributes that the wrap panel settings loader uses.
 */
namespace alnevan.galnelio.ui.loader
{
    public class WrapPanelControlSettingsXml
    {
        public const string WrapPanelSettings = "WrapPanelSettings";
        public const string ItemWidth = "ItemWidth";
        public const string ItemHeight = "ItemHeight";
    }
}
