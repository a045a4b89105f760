/*
 * Converts ImportState objects to and from XML through the LoaderBase overrides createXml and
 * createFromXml. The two public methods wrap them: one supplies a fresh "ImportState" root
 * element, the other a new ImportState to fill. Scalar fields map to child values by name. Error
 * messages go into an "ErrorMessages" element holding one "Error" element per message.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.import
{
    public class ImportStateLoader : LoaderBase<ImportState>
    {
        public ImportStateLoader() : base("ImportState", "ImportStates") { }
        public ImportStateLoader(SessionInstance session) : base("ImportState", "ImportStates", session) { }

        public XElement CreateXmlFromImportState(ImportState importState)
        {
            var importStateElem = new XElement("ImportState");
            createXml(importState, importStateElem);
            return importStateElem;
        }

        public ImportState CreateImportStateFromXml(XElement importStateElement)
        {
            var newImportState = new ImportState();
            createFromXml(importStateElement, newImportState);
            return newImportState;
        }   

        protected override void createFromXml(XElement importStateElement, ImportState newImportState)
        {
            //Xml data
            newImportState.ProgressDisplayMessage = importStateElement.GetString("ProgressDisplayMessage");
            // Parses the stored status text and passes Initializing as the value to use when it
            // cannot be parsed.
            newImportState.ImportStatus = EnumHelper<ImportStatus>.Parse(importStateElement.GetString("ImportStatus"), ImportStatus.Initializing);
            newImportState.Failed = importStateElement.GetInt("Failed");
            // The element name is "Filename", not the property name, and must match the name
            // written in createXml.
            newImportState.FileName = importStateElement.GetString("Filename");
            newImportState.ItemsUpdated = importStateElement.GetInt("ItemsUpdated");
            newImportState.ItemsDeleted = importStateElement.GetInt("ItemsDeleted");
            newImportState.NewSuccessful = importStateElement.GetInt("NewSuccessful");
            newImportState.NotUpdatedNoChange = importStateElement.GetInt("NotUpdatedNoChange");
            newImportState.Total = importStateElement.GetInt("Total");
            newImportState.PassedValidation = importStateElement.GetBool("PassedValidation");
            newImportState.MergedFileLink = importStateElement.GetString("MergedFileLink");

            //Error messages
            var errorMessages = importStateElement.Descendants("ErrorMessages").FirstOrDefault();
            // Only the first ErrorMessages element is read, found by Descendants at any depth.
            // Without it, reading stops here and the error list keeps whatever the new ImportState
            // started with.
            if (errorMessages == null) return;
            foreach (var node in errorMessages.Descendants("Error"))
            {
                newImportState.ErrorMessages.Add(node.Value);
            }
         
        }
        protected override void createXml(ImportState importState, XElement importStateElement)
        {
            //Single element
            importStateElement.SetValue("ImportStatus", importState.ImportStatus);
            importStateElement.SetValue("ProgressDisplayMessage", importState.ProgressDisplayMessage);
            importStateElement.SetValue("Failed", importState.Failed);
            importStateElement.SetValue("Filename", importState.FileName);
            importStateElement.SetValue("ItemsUpdated", importState.ItemsUpdated);
            importStateElement.SetValue("ItemsDeleted", importState.ItemsDeleted);
            importStateElement.SetValue("NewSuccessful", importState.NewSuccessful);
            importStateElement.SetValue("NotUpdatedNoChange", importState.NotUpdatedNoChange);
            // Successful is written here, but createFromXml reads no Successful value, so it does
            // not come back when the XML is loaded.
            importStateElement.SetValue("Successful", importState.Successful);
            importStateElement.SetValue("Total", importState.Total);
            importStateElement.SetValue("PassedValidation", importState.PassedValidation);
            importStateElement.SetValue("MergedFileLink", importState.MergedFileLink);

            //Multiple
            var errorMessagesElem = new XElement("ErrorMessages");
            foreach (var errorMessage in importState.ErrorMessages)
            {
                errorMessagesElem.Add(new XElement("Error", errorMessage));
            }
            importStateElement.Add(errorMessagesElem);
        }
    }
}
