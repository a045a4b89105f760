/*
 * Copies two string settings of a tree view, ItemCountDataSourceField and ItemIdAttribute, between
 * the object and its TreeViewSettings element. The same element name is passed for both names the
 * base constructor takes.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class TreeViewControlSettingsLoader : LoaderBase<TreeViewControlSettings>
    {
        public TreeViewControlSettingsLoader()
            : base(TreeViewControlSettingsXml.TreeViewSettings, TreeViewControlSettingsXml.TreeViewSettings)
        {
        }

        protected override void createFromXml(XElement treeViewControlSettingsXml, TreeViewControlSettings treeViewControlSettings)
        {
            // Both fields are plain strings with no fallback, so whatever GetString returns for a
            // missing entry is stored as is.
            treeViewControlSettings.ItemCountDataSourceField = treeViewControlSettingsXml.GetString(TreeViewControlSettingsXml.ItemCountDataSourceField);
            treeViewControlSettings.ItemIdAttribute = treeViewControlSettingsXml.GetString(TreeViewControlSettingsXml.ItemIdAttribute);
        }

        protected override void createXml(TreeViewControlSettings treeViewControlSettings, XElement treeViewControlSettingsXml)
        {
            treeViewControlSettingsXml.SetValue(TreeViewControlSettingsXml.ItemCountDataSourceField, treeViewControlSettings.ItemCountDataSourceField);
            treeViewControlSettingsXml.SetValue(TreeViewControlSettingsXml.ItemIdAttribute, treeViewControlSettings.ItemIdAttribute);
        }
    }

}
