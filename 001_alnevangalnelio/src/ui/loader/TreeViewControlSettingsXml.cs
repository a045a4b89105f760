/*
 * Element names for the tree view settings element and its two string fields, each equal to its
 * identifier.
 */
namespace alnevan.galnelio.ui.loader
{
    public class TreeViewControlSettingsXml
    {
        // Node Names
        public const string TreeViewSettings = nameof(TreeViewSettings);
        public const string ItemCountDataSourceField = nameof(ItemCountDataSourceField);
        public const string ItemIdAttribute = nameof(ItemIdAttribute);
    }
}
