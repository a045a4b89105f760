/*
 * Holds the element names shared by the export/import loaders, so that FieldLoader,
 * FieldValueLoader and SheetLoader use exactly the same strings when they write XML and when they
 * read it back.
 */
using System;

namespace alnevan.galnelio.configuration.loader
{
    public class ExportImportXml
    {
        /// <summary>
        /// Changing a value here renames the element on both the write and read side at once, but
        /// XML saved under the old name will no longer be found, because the readers look elements
        /// up by these strings.
        /// </summary>
        public const string ExportImportConfig = "ExportImportConfigurations";
        public const string Document = "Document";
        public const string Sheet = "Sheet";
        public const string Field = "Field";
        public const string DataSource = "DataSource";
        public const string DataSourceScope = "DataSourceScope";
        public const string Attribute = "Attribute";
        public const string Text = "Text";
        public const string EntityDef = "EntityDef";
        public const string Value = "Value";
        /// <summary>
        /// Values is the wrapper element and Value is each entry inside it; FieldLoader reads and
        /// writes the entries only inside that wrapper.
        /// </summary>
        public const string Values = "Values";
        public const string Label = "Label";
        public const string Name = "Name";
        public const string Exports = "Exports";
        public const string Imports = "Imports";
        public const string IsLink = "IsLink";
        public const string IsAttached = "IsAttached";
        public const string IsReadOnly = "IsReadOnly";
        public const string BaseEntityDef = "BaseEntityDef";
        public const string OutputType = "OutputType";
        public const string NewItemsRequireWorkflow = "NewItemsRequireWorkflow";
    }
}
