/*
 * Converts an ExportImportConfiguration to and from XML. Export document sheet lists sit under an
 * Exports element, and each one is handled by DocumentSheetsLoader. The "new items require
 * workflow" setting is stored as an attribute on an Imports element.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
    public class ExportImportConfigurationLoader
    {
        public ExportImportConfiguration CreateFromXml(XElement exportImportXml)
        {
            ExportImportConfiguration exportImport = new ExportImportConfiguration();

            //Export Sheets
            XElement exportsXml = exportImportXml.Element("Exports");
            // Without an Exports element, DocumentSheets stays as the constructor left it. Only
            // Document children are read.
            if (exportsXml != null)
            {
                DocumentSheetsLoader loader = new DocumentSheetsLoader();
                foreach (var sheetsXml in exportsXml.Elements("Document"))
                {
                    exportImport.DocumentSheets.Add(loader.CreateFromXml(sheetsXml));
                }
            }

            //Import Sheets
            XElement importsXml = exportImportXml.Element("Imports");
            if (importsXml != null)
            {
                XAttribute newItemsRequireWorkflowXml = importsXml.Attribute("NewItemsRequireWorkflow");
                // An absent or empty attribute leaves ImportNewItemsRequireWorkflow at its
                // default. A value that does not parse becomes BooleanType.False.
                if (newItemsRequireWorkflowXml != null && !string.IsNullOrEmpty(newItemsRequireWorkflowXml.Value))
                {
                    exportImport.ImportNewItemsRequireWorkflow = EnumHelper<BooleanType>.Parse(newItemsRequireWorkflowXml.Value, BooleanType.False);
                }
            }
            return exportImport;
        }

        public XElement CreateXml(ExportImportConfiguration exportImport)
        {
            XElement exportImportXml = new XElement("ExportImportConfigurations");

            // The Exports element is left out when there are no sheets, which the reader treats
            // the same as an empty list.
            if (exportImport.DocumentSheets != null && exportImport.DocumentSheets.Count > 0)
            {
                XElement exportsXml = new XElement("Exports");

                DocumentSheetsLoader loader = new DocumentSheetsLoader();
                foreach (var sheetsXml in exportImport.DocumentSheets)
                {
                    exportsXml.Add(loader.CreateXml(sheetsXml));
                }

                exportImportXml.Add(exportsXml);
            }

            // Imports is always written. The attribute value comes from
            // BooleanTypeHelper.GetValue, with false passed as its second argument.
            XElement importsXml = new XElement("Imports");
            importsXml.SetAttributeValue("NewItemsRequireWorkflow", BooleanTypeHelper.GetValue(exportImport.ImportNewItemsRequireWorkflow, false));
            exportImportXml.Add(importsXml);

            return exportImportXml;
        }
    }
}
