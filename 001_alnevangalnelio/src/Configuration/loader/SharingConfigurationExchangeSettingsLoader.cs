/*
 * Converts exchange settings, made of a data source, a data view definition and a data view, to
 * and from an ExchangeSettings element. Each part is delegated to its own loader, and any part
 * whose element is missing is left unset.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.dataview.loader;

namespace alnevan.galnelio.configuration.loader
{
    public class SharingConfigurationExchangeSettingsLoader
    {
        public SharingConfigurationExchangeSettings CreateFromXml(XElement exchangeSettingsXml)
        {
            var exchangeSettings = new SharingConfigurationExchangeSettings();

            // Descendants searches at any depth and takes the first DataSource in document order.
            // The writer adds DataSource as the first child, so on a round trip that child is
            // found ahead of any DataSource nested inside DataViewDef or DataView.
            var dataSourceXml = exchangeSettingsXml.Descendants("DataSource").FirstOrDefault();

            if (dataSourceXml != null)
            {
                var dataSourceLoader = new DataSourceLoader();
                exchangeSettings.DataSource = dataSourceLoader.CreateFromXml(dataSourceXml);
            }

            // DataViewDef and DataView, unlike DataSource, are matched only as direct children.
            var dataViewDefXml = exchangeSettingsXml.Element("DataViewDef");

            if (dataViewDefXml != null)
            {
                var dataViewDefLoader = new DataViewDefLoader();
                exchangeSettings.DataViewDef = dataViewDefLoader.CreateFromXml(dataViewDefXml);
            }

            var dataViewXml = exchangeSettingsXml.Element("DataView");

            if (dataViewXml != null)
            {
                var dataViewLoader = new DataViewLoader();
                exchangeSettings.DataView = dataViewLoader.CreateFromXml(dataViewXml);
            }

            return exchangeSettings;
        }

        public XElement CreateXml(SharingConfigurationExchangeSettings exchangeSettings)
        {
            var exchangeSettingsXml = new XElement("ExchangeSettings");

            var dataSourceLoader = new DataSourceLoader();
            // DataSource is written without a null check and comes first, which keeps it the first
            // DataSource the reader's search finds.
            exchangeSettingsXml.Add(dataSourceLoader.CreateXml(exchangeSettings.DataSource));

            // The two view parts are written only when set, matching their optional read.
            if (exchangeSettings.DataViewDef != null)
            {
                var dataViewDefLoader = new DataViewDefLoader();
                exchangeSettingsXml.Add(dataViewDefLoader.CreateXml(exchangeSettings.DataViewDef));
            }

            if (exchangeSettings.DataView != null)
            {
                var dataViewLoader = new DataViewLoader();
                exchangeSettingsXml.Add(dataViewLoader.CreateXml(exchangeSettings.DataView));
            }

            return exchangeSettingsXml;
        }
    }
}
