/*
 * Converts a PortableView to and from XML after the base app-resource loader handles the shared
 * parts. Besides its own key and text values, a view carries a single LogoOption, a list of
 * LogoOptions, a list of DataSources and a property tree of entity definitions. Logo options go
 * through a LogoOptionLoader held by this instance. Data sources go through a DataSourceLoader
 * made for each call with this loader's Session. Entity definitions go through a
 * PropertyCollection built from the raw element, and each part uses matching element names for
 * reading and writing.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewLoader : AppResourceLoaderBase<PortableView>
    {
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();
        /// <summary>
        /// A per-instance field, unlike the static key loader, and built with no session.
        /// </summary>
        private LogoOptionLoader _logoOptionLoader = new LogoOptionLoader();

        public PortableViewLoader() : this(null) { }

        public PortableViewLoader(SessionInstance session)
            : base("PortableView", "PortableViews", session) { }

        protected override void createFromXml(XElement portableViewXml, PortableView portableView)
        {
            // The base call fills the shared app-resource values before the view's own values are
            // read.
            base.createFromXml(portableViewXml, portableView);

            XElement keyDocument = portableViewXml.Element("Key");
            if (keyDocument != null)
            {
                portableView.Key = _entityKeyLoader.CreateFromXml(keyDocument);
            }

            portableView.Name = portableViewXml.GetString("Name");
            portableView.Label = portableViewXml.GetString("Label");
            portableView.AppName = portableViewXml.GetString("AppName");
            portableView.DefaultLogoOption = portableViewXml.GetString("DefaultLogoOption");
            portableView.DefaultTemplate = portableViewXml.GetString("DefaultTemplate");
            // A missing Disabled element reads as false, the same default used when writing.
            portableView.Disabled = portableViewXml.GetBool("Disabled", false);

            // The single LogoOption and the LogoOptions list are separate elements, and each is
            // read only if present.
            XElement logoOptionDocument = portableViewXml.Element("LogoOption");
            if (logoOptionDocument != null)
            {
                portableView.LogoOption = _logoOptionLoader.CreateFromXml(logoOptionDocument);
            }

            XElement logoOptionsDocument = portableViewXml.Element("LogoOptions");
            if (logoOptionsDocument != null)
            {
                portableView.LogoOptions = _logoOptionLoader.CreateListFromXml(logoOptionsDocument).ToList();
            }

            // Only DataSource children of DataSources are read. Each result is added to the
            // existing DataSources collection, so that collection must already exist on the view,
            // and any earlier entries stay.
            XElement dataSourcesDocument = portableViewXml.Element("DataSources");
            if (dataSourcesDocument != null)
            {
                // Uses this loader's Session, unlike the logo loader, which has none.
                DataSourceLoader dataSourceLoader = new DataSourceLoader(Session);
                foreach (XElement dataSourceDocument in dataSourcesDocument.Elements("DataSource"))
                {
                    portableView.DataSources.Add(dataSourceLoader.CreateFromXml(dataSourceDocument));
                }
            }

            // The element name contains a dot: PortableView.EntityDefs. The whole element is
            // wrapped in a PropertyCollection and then in a PortableViewEntityDefCollection.
            XElement entityDefsDocument = portableViewXml.Element("PortableView.EntityDefs");
            if (entityDefsDocument != null)
            {
                PropertyCollection properties = new PropertyCollection(entityDefsDocument, "", null, null);
                portableView.EntityDefs = new PortableViewEntityDefCollection(properties);
            }
        }

        protected override void createXml(PortableView portableView, XElement portableViewXml)
        {
            base.createXml(portableView, portableViewXml);

            if (portableView.Key != null)
            {
                portableViewXml.Add(_entityKeyLoader.CreateXml(portableView.Key, "Key"));
            }

            portableViewXml.SetValue("AppName", portableView.AppName);
            portableViewXml.SetValue("Name", portableView.Name);
            portableViewXml.SetValue("Label", portableView.Label);
            portableViewXml.SetValue("DefaultLogoOption", portableView.DefaultLogoOption);
            portableViewXml.SetValue("DefaultTemplate", portableView.DefaultTemplate);
            portableViewXml.SetValue("Disabled", portableView.Disabled, false);

            if (portableView.LogoOption != null)
            {
                // Called without an element name here, while the read side looks for an element
                // named LogoOption.
                portableViewXml.Add(_logoOptionLoader.CreateXml(portableView.LogoOption));
            }

            // The LogoOptions list is written whenever it is not null, even when empty, unlike
            // DataSources, which is skipped when empty.
            if (portableView.LogoOptions != null)
            {
                portableViewXml.Add(_logoOptionLoader.CreateListXml(portableView.LogoOptions));
            }

            // Writing needs DataSources to be non-null and non-empty. Each source is written by
            // the loader, and all of them are gathered under one DataSources element, the shape
            // the read side walks.
            if (portableView.DataSources != null && portableView.DataSources.Count > 0)
            {
                DataSourceLoader dataSourceLoader = new DataSourceLoader(Session);
                XElement dataSourcesXml = new XElement("DataSources");
                foreach (DataSource dataSource in portableView.DataSources)
                {
                    dataSourcesXml.Add(dataSourceLoader.CreateXml(dataSource));
                }
                portableViewXml.Add(dataSourcesXml);
            }

            // Entity definitions are written from the collection's Properties. This is the
            // counterpart of building the collection from a PropertyCollection when reading.
            if (portableView.EntityDefs != null && portableView.EntityDefs.Any())
            {
                XElement entityDefsXml = portableView.EntityDefs.Properties.CreateXml();
                portableViewXml.Add(entityDefsXml);
            }
        }
    }
}
