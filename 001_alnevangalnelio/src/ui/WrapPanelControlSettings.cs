/*
 * Holds the item width and item height of a wrap panel control on top of ControlSettings; a new
 * instance starts both sizes at Double.NaN, and the copy constructor takes both sizes from another
 * instance.
 */
using System;

namespace alnevan.galnelio.ui
{
    public class WrapPanelControlSettings : ControlSettings
    {
        #region fields

        private double _itemWidth;
        private double _itemHeight;

        #endregion

        #region properties

        public Double ItemWidth
        {
            get { return _itemWidth; }
            set { _itemWidth = value; }
        }

        public Double ItemHeight
        {
            get { return _itemHeight; }
            set { _itemHeight = value; }
        }

        #endregion

        #region Constructors

        public WrapPanelControlSettings()
        {
            // Both sizes start as NaN rather than 0, so a reader can use double.IsNaN to tell a
            // size that was never set from one set to zero.
            ItemWidth = Double.NaN;
            ItemHeight = Double.NaN;
        }

        /// <summary>
        /// Reads the given instance without a null check, so it must not be null.
        /// </summary>
        public WrapPanelControlSettings(WrapPanelControlSettings WrapPanelControlSettings)
        {
            ItemWidth = WrapPanelControlSettings.ItemWidth;
            ItemHeight = WrapPanelControlSettings.ItemHeight;
        }
        #endregion
    }
}
