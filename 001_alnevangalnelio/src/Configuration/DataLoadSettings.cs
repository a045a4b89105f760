/*
 * Holds four data-loading values for an attribute: a display attribute name, a data source, a
 * filter parameter and a one-to-many flag. A copy constructor duplicates all four into a new
 * instance.
 */
namespace alnevan.galnelio.configuration
{
    public class DataLoadSettings
    {
        private string _displayAttribute;
        private bool _oneToMany;
        private string _dataSource;
        private string _filterParameter;

        public string DisplayAttribute
        {
            get { return _displayAttribute; }
            set { _displayAttribute = value; }
        }

        public bool OneToMany
        {
            get { return _oneToMany; }
            set { _oneToMany = value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public string FilterParameter
        {
            get { return _filterParameter; }
            set { _filterParameter = value; }
        }

        public DataLoadSettings()
        {
        }

        /// <summary>
        /// Only strings and a bool are copied, so the new instance shares no mutable state with the
        /// source. A null settings argument throws on the first property read.
        /// </summary>
        public DataLoadSettings(DataLoadSettings settings) : this()
        {
            this.DisplayAttribute = settings.DisplayAttribute;
            this.DataSource = settings.DataSource;
            this.FilterParameter = settings.FilterParameter;
            this.OneToMany = settings.OneToMany;
        }
    }
}
