/*
 * Converts one tree list view column to and from its Column element: Label, Value, Width,
 * FieldDataType and a nested list of ColumnValue entries handled by TreeListViewColumnValueLoader.
 * Width falls back to "*" and FieldDataType to EntityAttributeDataType.Default when the XML gives
 * nothing usable.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.ui.loader
{
    public class TreeListViewColumnLoader : LoaderBase<TreeListViewColumn>
    {
        /// <summary>
        /// The list name comes from nameof(TreeListViewColumnXml.Columns), which yields "Columns",
        /// the same text the constant holds.
        /// </summary>
        public TreeListViewColumnLoader() : base(TreeListViewColumnXml.Column, nameof(TreeListViewColumnXml.Columns))
        {
        }

        protected override void createFromXml(XElement treeListViewColumnXml, TreeListViewColumn treeListViewColumn)
        {
            // The passed in element is the Column element
            treeListViewColumn.Label = treeListViewColumnXml.GetString(TreeListViewColumnXml.Label);
            treeListViewColumn.Value = treeListViewColumnXml.GetString(TreeListViewColumnXml.Value);
            // The ?? fallback applies only when GetString yields null, which gives "*". An empty
            // Width string is kept as empty.
            treeListViewColumn.Width = treeListViewColumnXml.GetString(TreeListViewColumnXml.Width) ?? TreeListViewColumnXml.DefaultWidth;

            // Default is set before parsing, so a missing, empty or unparsable FieldDataType
            // leaves the column at Default.
            treeListViewColumn.FieldDataType = EntityAttributeDataType.Default;

            var columnFieldTypeString = treeListViewColumnXml.GetString(TreeListViewColumnXml.FieldDataType);
            // Enum.TryParse is case-sensitive here and also accepts numeric text. A misspelled
            // name therefore keeps Default, while text such as "7" is stored as that numeric
            // value.
            if (!string.IsNullOrEmpty(columnFieldTypeString) && Enum.TryParse<EntityAttributeDataType>(columnFieldTypeString, out var columnFieldType))
            {
                treeListViewColumn.FieldDataType = columnFieldType;
            }

            var treeListViewColumnValuesXml = treeListViewColumnXml.Element(TreeListViewColumnValueXml.ColumnValues);
            if (treeListViewColumnValuesXml != null)
            {
                var treeListViewColumnValueLoader = new TreeListViewColumnValueLoader();
                // Only direct ColumnValue children are read; other children of ColumnValues are
                // skipped. Each loaded value is appended to the column's Values list.
                foreach (var treeListViewColumnValueXml in treeListViewColumnValuesXml.Elements(TreeListViewColumnValueXml.ColumnValue))
                {
                    var treeListViewColumnValue = treeListViewColumnValueLoader.CreateFromXml(treeListViewColumnValueXml);

                    treeListViewColumn.Values.Add(treeListViewColumnValue);
                }
            }
        }

        protected override void createXml(TreeListViewColumn treeListViewColumn, XElement treeListViewColumnXml)
        {
            treeListViewColumnXml.SetValue(TreeListViewColumnXml.Label, treeListViewColumn.Label);
            treeListViewColumnXml.SetValue(TreeListViewColumnXml.Value, treeListViewColumn.Value);
            treeListViewColumnXml.SetValue(TreeListViewColumnXml.Width, treeListViewColumn.Width);
            treeListViewColumnXml.SetValue(TreeListViewColumnXml.FieldDataType, treeListViewColumn.FieldDataType.ToString());
            // When Values is non-null, a ColumnValues element is always added, even for an empty
            // list.
            if (treeListViewColumn.Values != null)
            {
                var valueLoader = new TreeListViewColumnValueLoader();
                var valuesXml = new XElement(TreeListViewColumnValueXml.ColumnValues);

                foreach (var treeListViewColumnValue in treeListViewColumn.Values)
                {
                    var treeListViewColumnValueXml = valueLoader.CreateXml(treeListViewColumnValue);
                    valuesXml.Add(treeListViewColumnValueXml);
                }
                treeListViewColumnXml.Add(valuesXml);
            }
        }
    }
}
