/*
 * Holds export/import settings: a list of document sheets and a flag for whether newly imported
 * items require a workflow. A copy constructor produces deep copies.
 */
using System.Collections.Generic;

using alnevan.galnelio.common;

namespace alnevan.galnelio.configuration
{
    public class ExportImportConfiguration
    {
        private List<DocumentSheets> _documentSheets;
        private BooleanType _importNewItemsRequireWorkflow;

        public List<DocumentSheets> DocumentSheets
        {
            get { return _documentSheets; }
            set { _documentSheets = value; }
        }

        public BooleanType ImportNewItemsRequireWorkflow
        {
            get { return _importNewItemsRequireWorkflow; }
            set { _importNewItemsRequireWorkflow = value; }
        }

        public ExportImportConfiguration()
        {
            this.DocumentSheets = new List<DocumentSheets>();
            ImportNewItemsRequireWorkflow = BooleanType.False;
        }

        /// <summary>
        /// Copies each sheet through its own copy constructor, so the new list shares no sheet
        /// objects with the source. The source's DocumentSheets list must not be null.
        /// </summary>
        public ExportImportConfiguration(ExportImportConfiguration configuration)
        {
            this.DocumentSheets = new List<DocumentSheets>();

            foreach (DocumentSheets config in configuration.DocumentSheets)
            {
                // DocumentSheets here resolves to the list property, while new
                // DocumentSheets(config) names the sheet type.
                DocumentSheets.Add(new DocumentSheets(config));
            }

            ImportNewItemsRequireWorkflow = configuration.ImportNewItemsRequireWorkflow;
        }
    }
}
