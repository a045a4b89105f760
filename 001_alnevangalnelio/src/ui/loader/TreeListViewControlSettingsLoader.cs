/*
 * Loads tree list view settings, made of an ItemCountDataSourceField string and a Columns list
 * delegated to TreeListViewColumnLoader, and writes them back in the same shape.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class TreeListViewControlSettingsLoader : LoaderBase<TreeListViewControlSettings>
    {
        public TreeListViewControlSettingsLoader()
            : base(TreeListViewControlSettingsXml.TreeListViewSettings, TreeListViewControlSettingsXml.TreeListViewSettings)
        {
        }

        protected override void createFromXml(XElement treeListViewControlSettingsXml, TreeListViewControlSettings treeListViewControlSettings)
        {
            treeListViewControlSettings.ItemCountDataSourceField = treeListViewControlSettingsXml.GetString(TreeListViewControlSettingsXml.ItemCountDataSourceField);

            var columnsXml = treeListViewControlSettingsXml.Element(TreeListViewColumnXml.Columns);
            if (columnsXml != null)
            {
                var treeListViewColumnLoader = new TreeListViewColumnLoader();
                // The loaded columns replace the Columns property with a new list instead of
                // appending. When the Columns element is missing, the property keeps whatever the
                // object started with.
                treeListViewControlSettings.Columns = treeListViewColumnLoader.CreateListFromXml(columnsXml).ToList();
            }
        }

        protected override void createXml(TreeListViewControlSettings treeListViewControlSettings, XElement treeListViewControlSettingsXml)
        {
            treeListViewControlSettingsXml.SetValue(TreeListViewControlSettingsXml.ItemCountDataSourceField, treeListViewControlSettings.ItemCountDataSourceField);

            var treeListViewColumnLoader = new TreeListViewColumnLoader();
            // A fresh TreeListViewColumnLoader writes the Columns list after the scalar field.
            treeListViewControlSettingsXml.Add(treeListViewColumnLoader.CreateListXml(treeListViewControlSettings.Columns));
        }
    }

}
