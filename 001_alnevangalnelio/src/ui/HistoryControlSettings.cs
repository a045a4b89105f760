/*
 * Holds one flag for a history control, whether the view-history option is shown; it starts false
 * and the copy constructor copies it.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    public class HistoryControlSettings : ControlSettings
    {
        #region Private Members

        private bool _showViewHistory;
        #endregion

        #region Public Properties

        public bool ShowViewHistory
        {
            get { return _showViewHistory; }
            set { _showViewHistory = value; }
        }
        #endregion

        #region Constructors
        public HistoryControlSettings()
        {
        }

        /// <summary>
        /// Only ShowViewHistory is copied; it is the only property this class declares.
        /// </summary>
        public HistoryControlSettings(HistoryControlSettings historyControlSettings)
        {
            ShowViewHistory = historyControlSettings.ShowViewHistory;
        }
        #endregion
    }
}
