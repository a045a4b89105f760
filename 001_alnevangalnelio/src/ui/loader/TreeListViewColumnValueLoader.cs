/*
 * Reads and writes one ColumnValue entry of a tree list view column: its Value text and an
 * optional VisibleWhen list of conditions loaded through ConditionalLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class TreeListViewColumnValueLoader : LoaderBase<TreeListViewColumnValue>
    {
        public TreeListViewColumnValueLoader() : base(TreeListViewColumnValueXml.ColumnValue, TreeListViewColumnValueXml.ColumnValues)
        {
        }

        protected override void createFromXml(XElement treeListViewColumnValueXml, TreeListViewColumnValue treeListViewColumnValue)
        {
            // The passed in element is the ColumnValue element
            treeListViewColumnValue.Value = treeListViewColumnValueXml.GetString(TreeListViewColumnValueXml.Value);

            // Only set if the XML is populated, default to all
            var visibleWhenXml = treeListViewColumnValueXml.Element(TreeListViewColumnValueXml.VisibleWhen);
            if (visibleWhenXml != null)
            {
                var conditionalLoader = new ConditionalLoader();
                treeListViewColumnValue.VisibleWhen = conditionalLoader.CreateListFromXml(visibleWhenXml);
            }
        }

        protected override void createXml(TreeListViewColumnValue treeListViewColumnValue, XElement treeListViewColumnValueXml)
        {
            treeListViewColumnValueXml.SetValue(TreeListViewColumnValueXml.Value, treeListViewColumnValue.Value);

            // VisibleWhen is read through Count, so it must be non-null when writing. An empty
            // list writes no VisibleWhen element.
            if (treeListViewColumnValue.VisibleWhen.Count > 0)
            {
                var conditionalLoader = new ConditionalLoader();
                // The list is written under the same VisibleWhen name that createFromXml looks
                // for, so the conditions read back into the same property.
                treeListViewColumnValueXml.Add(conditionalLoader.CreateXmlFromList(treeListViewColumnValue.VisibleWhen, TreeListViewColumnValueXml.VisibleWhen));
            }
        }
    }
}
