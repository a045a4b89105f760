/*
 * Pairs a label with a data source string. The two-argument constructor sets both, while the
 * parameterless one leaves both null for later assignment through the properties. Neither
 * constructor checks its inputs.
 */
namespace alnevan.galnelio.ui
{
    public class TreeViewExplorer
    {
        #region Constructor
        public TreeViewExplorer()
        {

        }
        public TreeViewExplorer(string label,string datasource)
        {
            Label = label;
            DataSource = datasource;
        }
        #endregion

        #region Properties
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        #endregion

        #region Fields
        private string _label;
        private string _dataSource;
        #endregion
    }
}
