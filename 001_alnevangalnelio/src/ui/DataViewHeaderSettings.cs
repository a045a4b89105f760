using System;
using alnevan.galnelio.common;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Defines the relationship to UIDefinition
    /// </summary>
    public class DataViewHeaderSettings : ControlSettings
    {
        #region Private Members

        /// <summary>
        /// Action to execute when search is clicked; DataViewSettings sets it to an empty string by
        /// default.
        /// </summary>
        private string _searchAction;
        private bool _showSettingsConfig;
        private BooleanType _allowPrinting;
        private BooleanType _allowCharting;
        #endregion

        #region Public Properties
        /// <summary>
        /// Specifies action to execute when search button is clicked
        /// </summary>
        public string SearchAction
        {
            get { return _searchAction; }
            set { _searchAction = value; }
        }

        /// <summary>
        /// Indicates if Settings Icon should be shown
        /// </summary>
        public Boolean ShowSettingsConfig
        {
            get { return _showSettingsConfig; }
            set { _showSettingsConfig = value; }
        }

        /// <summary>
        /// Indicates if Printing toolbar item should be shown
        /// </summary>
        public BooleanType AllowPrinting
        {
            get { return _allowPrinting; }
            set { _allowPrinting = value; }
        }

        /// <summary>
        /// Indicates if Charting toolbar item should be shown
        /// </summary>
        public BooleanType AllowCharting
        {
            get { return _allowCharting; }
            set { _allowCharting = value; }
        }
        #endregion

        #region Constructors
        public DataViewHeaderSettings()
        {
        }

        /// <summary>
        /// Copies each setting. It does not call a base copy constructor, so nothing from
        /// ControlSettings is copied here.
        /// </summary>
        public DataViewHeaderSettings(DataViewHeaderSettings dataViewHeaderSettings)
        {
            SearchAction = dataViewHeaderSettings.SearchAction;
            ShowSettingsConfig = dataViewHeaderSettings.ShowSettingsConfig;
            AllowPrinting = dataViewHeaderSettings.AllowPrinting;
            AllowCharting = dataViewHeaderSettings.AllowCharting;
        }

        #endregion
    }
}
