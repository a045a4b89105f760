/*
 * Element names for the tree list view settings element and its item count field.
 */
namespace alnevan.galnelio.ui.loader
{
    public class TreeListViewControlSettingsXml
    {
        // Node Names
        public const string TreeListViewSettings = nameof(TreeListViewSettings);
        public const string ItemCountDataSourceField = nameof(ItemCountDataSourceField);
    }
}
