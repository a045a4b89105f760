/*
 * Holds the display settings for a data view: whether its header shows, the grid settings, the
 * header settings and a list of grid styles. The default constructor always creates header
 * settings with an empty search action and an empty style list. The copy constructor builds a new
 * instance for each nested settings object and each style it copies.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Defines the relationship to UIDefinition
    /// </summary>
    public class DataViewSettings : ControlSettings
    {
        #region Private Members

        private bool _showHeader;
        private DataGridSettings _dataGridSettings;
        private DataViewHeaderSettings _headerSettings;
        private List<GridStyle> _gridStyles;
        #endregion

        #region Public Properties

        public bool ShowHeader
        {
            get { return _showHeader; }
            set { _showHeader = value; }
        }

        public DataGridSettings DataGridSettings
        {
            get { return _dataGridSettings; }
            set { _dataGridSettings = value; }
        }

        public DataViewHeaderSettings HeaderSettings
        {
            get { return _headerSettings; }
            set { _headerSettings = value; }
        }

        public List<GridStyle> GridStyles
        {
            get { return _gridStyles; }
            set { _gridStyles = value; }
        }
        #endregion

        #region Constructors
        public DataViewSettings()
        {
            // Header settings start with an empty search action rather than null, so a new view
            // always has a header settings object to read.
            HeaderSettings = new DataViewHeaderSettings { SearchAction = "" };
            GridStyles = new List<GridStyle>();
        }

        public DataViewSettings(DataViewSettings dataViewSettings)
        {
            ShowHeader = dataViewSettings.ShowHeader;

            // A missing header in the source is replaced by the same default the parameterless
            // constructor uses, so HeaderSettings is never null after copying.
            if (dataViewSettings.HeaderSettings != null)
            {
                HeaderSettings = new DataViewHeaderSettings(dataViewSettings.HeaderSettings);
            }
            else
            {
                HeaderSettings = new DataViewHeaderSettings { SearchAction = "" }; 
            }

            // DataGridSettings has no default and stays null in the copy when the source has none.
            if (dataViewSettings.DataGridSettings != null)
            {
                DataGridSettings = new DataGridSettings(dataViewSettings.DataGridSettings);
            }

            // The style list is always created, even when the source list is null, and each style
            // is copied through GridStyle's copy constructor.
            GridStyles = new List<GridStyle>();
            if (dataViewSettings.GridStyles != null)
            {
                foreach (GridStyle style in dataViewSettings.GridStyles)
                {
                    GridStyles.Add(new GridStyle(style));
                }
            }
        }
        #endregion
    }
}
