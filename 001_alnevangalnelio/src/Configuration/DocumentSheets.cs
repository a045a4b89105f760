/*
 * Pairs a document name with a list of Sheet items. The default constructor starts with an empty
 * list, and the copy constructor rebuilds the list from copies of each sheet.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    public class DocumentSheets
    {
        private string _name;
        private List<Sheet> _sheets;

        #region " Accessors "

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<Sheet> Sheets
        {
            get { return _sheets; }
            set { _sheets = value; }
        }

        #endregion

        #region " Constructors "

        public DocumentSheets()
        {
            this.Sheets = new List<Sheet>();
        }

        public DocumentSheets(DocumentSheets document)
        {
            this.Name = document.Name;

            this.Sheets = new List<Sheet>();
            // Each sheet is passed through new Sheet(sheet), so the copy holds its own list of new
            // Sheet objects.
            foreach (var sheet in document.Sheets)
            {
                Sheet newSheet = new Sheet(sheet);
                this.Sheets.Add(newSheet);
            }
        }

        #endregion
    }
}
