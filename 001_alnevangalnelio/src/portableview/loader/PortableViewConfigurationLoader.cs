/*
 * Converts a PortableViewConfiguration to and from XML, with its key, app name and partition id.
 * The list of items goes through one shared PortableViewConfigurationItemLoader, which in turn
 * handles any nested PortableView in each item. Reading and writing use matching element names.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewConfigurationLoader : LoaderBase<PortableViewConfiguration>
    {
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();
        /// <summary>
        /// Static and built with no session, so items are always handled with a null session.
        /// </summary>
        private static PortableViewConfigurationItemLoader _itemLoader = new PortableViewConfigurationItemLoader();

        public PortableViewConfigurationLoader() : this(null) { }
        public PortableViewConfigurationLoader(SessionInstance session)
            : base("PortableViewConfiguration", "PortableViewConfigurations", session) { }

        protected override void createFromXml(XElement configurationXml, PortableViewConfiguration configuration)
        {
            XElement keyDocument = configurationXml.Element("Key");
            if (keyDocument != null)
            {
                configuration.Key = _entityKeyLoader.CreateFromXml(keyDocument);
            }
            configuration.AppName = configurationXml.GetString("AppName");
            configuration.PartitionId = configurationXml.GetLong("PartitionId");

            // Items are read only from a PortableViewConfigurationItems child. Without that child,
            // Items keeps the value the object already had.
            XElement itemsDocument = configurationXml.Element("PortableViewConfigurationItems");
            if (itemsDocument != null)
            {
                // ToList turns the loader's result into the List that Items holds.
                configuration.Items = _itemLoader.CreateListFromXml(itemsDocument).ToList();
            }
        }

        protected override void createXml(PortableViewConfiguration configuration, XElement configurationXml)
        {
            if (configuration.Key != null)
            {
                configurationXml.Add(_entityKeyLoader.CreateXml(configuration.Key, "Key"));
            }

            configurationXml.SetValue("AppName", configuration.AppName);
            configurationXml.SetValue("PartitionId", configuration.PartitionId, 0L);

            // A null or empty list writes no items element, so reading that XML back leaves Items
            // untouched rather than setting an empty list.
            if (configuration.Items != null && configuration.Items.Any())
            {
                // The item loader was built with PortableViewConfigurationItems as its plural
                // name, the same name the read side looks for.
                XElement itemsXml = _itemLoader.CreateListXml(configuration.Items);
                configurationXml.Add(itemsXml);
            }
        }
    }
}
