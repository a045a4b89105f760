/*
 * Holds a single filter string for a file control; the copy constructor copies the filter
 * reference, which is enough because strings cannot be changed after creation.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui;
using Newtonsoft.Json;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.ui
{
    public class FileSettings : ControlSettings
    {
        #region Private Members
        private string _filter;
        #endregion

        #region Constructors
        public FileSettings()
        {
        }

        public FileSettings(FileSettings fileSettings)
        {
            Filter = fileSettings.Filter;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Null until set; nothing here checks its format.
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        #endregion
    }
}
