/*
 * Holds a single border flag for an image control; it starts false and the copy constructor copies
 * it across.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    public class ImageControlSettings : ControlSettings
    {
        #region Private Members

        /// <summary>
        /// Defaults to false, so the border is off unless set.
        /// </summary>
        private bool _showBorder;
        #endregion

        #region Public Properties

        public bool ShowBorder
        {
            get { return _showBorder; }
            set { _showBorder = value; }
        }
        #endregion

        #region Constructors
        public ImageControlSettings()
        {
        }

        public ImageControlSettings(ImageControlSettings imageControlSettings)
        {
            ShowBorder = imageControlSettings.ShowBorder;
        }
        #endregion
    }
}
