/*
 * Converts a DocumentSheets object, which is a name plus an ordered list of sheets, to and from a
 * Document element. Each sheet is delegated to SheetLoader.
 */
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
    public class DocumentSheetsLoader
    {
        public DocumentSheets CreateFromXml(XElement documentSheetXml)
        {
            DocumentSheets documentSheets = new DocumentSheets();
            documentSheets.Name = documentSheetXml.GetString("Name");

            SheetLoader sheetLoader = new SheetLoader();
            // Only children named Sheet are read, in document order, so the order of the sheets
            // survives a round trip.
            foreach (var sheetXml in documentSheetXml.Elements("Sheet"))
            {
                var sheet = sheetLoader.CreateFromXml(sheetXml);
                documentSheets.Sheets.Add(sheet);
            }

            return documentSheets;
        }

        public XElement CreateXml(DocumentSheets documentSheets)
        {
            // The root is named Document, which is the child name that
            // ExportImportConfigurationLoader looks for under Exports.
            XElement documentSheetsXml = new XElement("Document");
            documentSheetsXml.SetValue("Name", documentSheets.Name);

            SheetLoader sheetLoader = new SheetLoader();
            foreach (var sheet in documentSheets.Sheets)
            {
                var sheetXml = sheetLoader.CreateXml(sheet);
                documentSheetsXml.Add(sheetXml);
            }

            return documentSheetsXml;
        }
    }
}
