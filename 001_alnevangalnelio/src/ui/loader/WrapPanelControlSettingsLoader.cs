/*
 * Reads and writes the item width and height of wrap panel settings on a WrapPanelSettings
 * element, with NaN standing for a size that is not set.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class WrapPanelControlSettingsLoader : LoaderBase<WrapPanelControlSettings>
    {
        public WrapPanelControlSettingsLoader()
            : base(WrapPanelControlSettingsXml.WrapPanelSettings, WrapPanelControlSettingsXml.WrapPanelSettings)
        {
        }
        /// <summary>
        /// A missing ItemWidth or ItemHeight becomes Double.NaN, the value createXml treats as not
        /// set.
        /// </summary>
        protected override void createFromXml(XElement wrapPanelControlSettingsXml, WrapPanelControlSettings wrapPanelControlSettings)
        {
            wrapPanelControlSettings.ItemWidth = wrapPanelControlSettingsXml.GetDouble(WrapPanelControlSettingsXml.ItemWidth, Double.NaN);
            wrapPanelControlSettings.ItemHeight = wrapPanelControlSettingsXml.GetDouble(WrapPanelControlSettingsXml.ItemHeight, Double.NaN);
        }       
        /// <summary>
        /// Only real numbers are written and NaN sizes are skipped, so a size absent on read stays
        /// absent on write; for example, width 120 with height NaN writes only ItemWidth.
        /// </summary>
        protected override void createXml(WrapPanelControlSettings wrapPanelControlSettings, XElement wrapPanelControlSettingsXml)
        {
            if (!Double.IsNaN(wrapPanelControlSettings.ItemWidth))
            {
                wrapPanelControlSettingsXml.SetValue(WrapPanelControlSettingsXml.ItemWidth, wrapPanelControlSettings.ItemWidth, Double.NaN);
            }
            if (!Double.IsNaN(wrapPanelControlSettings.ItemHeight))
            {
                wrapPanelControlSettingsXml.SetValue(WrapPanelControlSettingsXml.ItemHeight, wrapPanelControlSettings.ItemHeight, Double.NaN);                
            }
                      
        }
    }
}
