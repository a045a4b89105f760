/*
 * Describes one column of a data view definition: its name, its label, a UI Control and print
 * settings. A copy constructor rebuilds the nested objects through their own copy constructors.
 */
using alnevan.galnelio.ui;

namespace alnevan.galnelio.dataview
{
    public class ColumnDef
    {
        private Control _control;
        private string _label;
        private string _name;
        private ColumnDefPrintSettings _printSettings;

        public ColumnDef()
        {
            this.Control = new Control();
            this.PrintSettings = new ColumnDefPrintSettings();
        }

        /// <summary>
        /// Control is copied only when present, so a source with a null Control yields a copy with
        /// a null Control. PrintSettings is dereferenced by its copy constructor, so the source
        /// must have non-null print settings.
        /// </summary>
        public ColumnDef(ColumnDef columnDef)
        {
            this.Label = columnDef.Label;
            this.Name = columnDef.Name;

            if (columnDef.Control != null)
            {
                this.Control = new Control(columnDef.Control);
            }
            this.PrintSettings = new ColumnDefPrintSettings(columnDef.PrintSettings);
        }

        public Control Control
        {
            get { return _control; }
            set { _control = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public ColumnDefPrintSettings PrintSettings
        {
            get { return _printSettings; }
            set { _printSettings = value; }
        }
    }
}
