/*
 * Holds three print options for a column definition: a print path and two flags. The copy
 * constructor copies each value onto a new instance.
 */
namespace alnevan.galnelio.dataview
{
    public class ColumnDefPrintSettings
    {
        private string _printPath;
        private bool _includeHasEntities;
        private bool _useFormat;

        public ColumnDefPrintSettings()
        {
        }

        /// <summary>
        /// The parameter must be non-null because its properties are read directly.
        /// </summary>
        public ColumnDefPrintSettings(ColumnDefPrintSettings columnDef)
        {
            this.PrintPath = columnDef.PrintPath;

            this.IncludeHasEntities = columnDef.IncludeHasEntities;

            this.UseFormat = columnDef.UseFormat;
        }

        public string PrintPath
        {
            get { return _printPath; }
            set { _printPath = value; }
        }

        public bool IncludeHasEntities
        {
            get { return _includeHasEntities; }
            set { _includeHasEntities = value; }
        }

        public bool UseFormat
        {
            get { return _useFormat; }
            set { _useFormat = value; }
        }
    }
}
