/*
 * Converts a PortableViewConfigurationItem to and from XML. It carries an optional key, the view
 * name and label, the default template name, a disabled flag, a logo option name, a source
 * partition id and an optional nested PortableView. The nested view goes to a shared
 * PortableViewLoader, so the whole view is stored inside the item's own element. Reading and
 * writing use the same element names.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewConfigurationItemLoader : LoaderBase<PortableViewConfigurationItem>
    {
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();
        /// <summary>
        /// Static and built with the no-argument constructor, so nested views are always handled
        /// with a null session, whatever session this loader was given.
        /// </summary>
        private static PortableViewLoader _portableViewLoader = new PortableViewLoader();

        public PortableViewConfigurationItemLoader() : this(null) { }
        public PortableViewConfigurationItemLoader(SessionInstance session)
            : base("PortableViewConfigurationItem", "PortableViewConfigurationItems", session) { }

        protected override void createFromXml(XElement configurationXml, PortableViewConfigurationItem configuration)
        {
            // A missing Key element leaves the item's key untouched.
            XElement keyDocument = configurationXml.Element("Key");
            if (keyDocument != null)
            {
                configuration.Key = _entityKeyLoader.CreateFromXml(keyDocument);
            }
            configuration.PortableViewName = configurationXml.GetString("PortableViewName");
            configuration.PortableViewLabel = configurationXml.GetString("PortableViewLabel");
            configuration.DefaultTemplateName = configurationXml.GetString("DefaultTemplateName");
            // A missing Disabled element reads as false.
            configuration.Disabled = configurationXml.GetBool("Disabled", false);
            configuration.LogoOptionName = configurationXml.GetString("LogoOptionName");
            configuration.FromPartitionId = configurationXml.GetLong("FromPartitionId");

            XElement portableViewDoc = configurationXml.Element("PortableView");
            // Without a PortableView child, the item's PortableView is left as it was.
            if (portableViewDoc != null)
            {
                configuration.PortableView = _portableViewLoader.CreateFromXml(portableViewDoc);
            }
        }

        protected override void createXml(PortableViewConfigurationItem configuration, XElement configurationXml)
        {
            if (configuration.Key != null)
            {
                configurationXml.Add(_entityKeyLoader.CreateXml(configuration.Key, "Key"));
            }

            configurationXml.SetValue("PortableViewName", configuration.PortableViewName);
            configurationXml.SetValue("PortableViewLabel", configuration.PortableViewLabel);
            configurationXml.SetValue("DefaultTemplateName", configuration.DefaultTemplateName);
            // Passes the same false default that reading uses.
            configurationXml.SetValue("Disabled", configuration.Disabled, false);
            configurationXml.SetValue("LogoOptionName", configuration.LogoOptionName);
            // 0L is the default given for the partition id, typed long to match the value read
            // with GetLong.
            configurationXml.SetValue("FromPartitionId", configuration.FromPartitionId, 0L);

            // The nested view is written under the name PortableView, the same name the read side
            // looks for.
            if (configuration.PortableView != null)
            {
                configurationXml.Add(_portableViewLoader.CreateXml(configuration.PortableView, "PortableView"));
            }
        }
    }
}
