/*
 * Converts an export/import Sheet to and from a Sheet element: the sheet's scalar settings are
 * named children, and each field is a direct Field child handled by FieldLoader. Unlike a field's
 * values, a sheet's fields have no wrapper element.
 */
using System.Xml.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class SheetLoader
    {
        public Sheet CreateFromXml(XElement sheetXml)
        {
            var sheet = new Sheet();

            sheet.DataSource = sheetXml.GetString(ExportImportXml.DataSource);
            sheet.EntityDefName = sheetXml.GetString(ExportImportXml.EntityDef);
            sheet.Label = sheetXml.GetString(ExportImportXml.Label);
            // Scope is stored as text; a missing or unrecognised value falls back to
            // PartitionScope.ProjectGlobal, which is passed as the default.
            sheet.DataSourceScope = EnumHelper<PartitionScope>.Parse(sheetXml.GetString(ExportImportXml.DataSourceScope), PartitionScope.ProjectGlobal);
            sheet.IsReadOnly = sheetXml.GetBool(ExportImportXml.IsReadOnly);

            var fieldLoader = new FieldLoader();
            
            // Fields are appended in document order, so the order of the columns in the XML is the
            // order in Sheet.Fields.
            foreach (var fieldXml in sheetXml.Elements(ExportImportXml.Field))
            {
                var field = fieldLoader.CreateFromXml(fieldXml);
                sheet.Fields.Add(field);
            }

            return sheet;
        }

        public XElement CreateXml(Sheet sheet)
        {
            var sheetXml = new XElement(ExportImportXml.Sheet);
            sheetXml.SetValue(ExportImportXml.DataSource, sheet.DataSource);
            sheetXml.SetValue(ExportImportXml.EntityDef, sheet.EntityDefName);
            sheetXml.SetValue(ExportImportXml.Label, sheet.Label);
            sheetXml.SetValue(ExportImportXml.DataSourceScope, EnumHelper<PartitionScope>.ToString(sheet.DataSourceScope));
            sheetXml.SetValue(ExportImportXml.IsReadOnly, sheet.IsReadOnly, false);

            var fieldLoader = new FieldLoader();

            // Every field is written, even when the list is empty, and each one becomes a Field
            // child directly under the Sheet element.
            foreach (var field in sheet.Fields)
            {
                XElement fieldXml = fieldLoader.CreateXml(field);
                sheetXml.Add(fieldXml);
            }

            return sheetXml;
        }
    }
}
