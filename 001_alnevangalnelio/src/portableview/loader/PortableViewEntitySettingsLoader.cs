/*
 * Converts PortableViewEntitySettings to and from XML: an optional key, the view name, the
 * template name, a custom flag and optional template file data. The file is nested two levels
 * deep, as a FileItem inside a TemplateData element, and a FileItemLoader handles it in both
 * directions.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewEntitySettingsLoader : LoaderBase<PortableViewEntitySettings>
    {
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();

        public PortableViewEntitySettingsLoader() : this(null) { }

        public PortableViewEntitySettingsLoader(SessionInstance session)
            : base("PortableViewEntitySettings", "PortableViewEntitySettings", session) { }

        protected override void createFromXml(XElement settingsXml, PortableViewEntitySettings settings)
        {
            XElement keyDocument = settingsXml.Element("Key");
            if (keyDocument != null)
            {
                settings.Key = _entityKeyLoader.CreateFromXml(keyDocument);
            }
            settings.PortableViewName = settingsXml.GetString("PortableViewName");
            settings.TemplateName = settingsXml.GetString("TemplateName");
            // IsCustom is read without a default argument, while writing passes false as its
            // default.
            settings.IsCustom = settingsXml.GetBool("IsCustom");

            // The file is read only when both the TemplateData wrapper and its FileItem child
            // exist. If either is missing, TemplateData is left untouched.
            XElement dataElement = settingsXml.Element("TemplateData");
            if (dataElement != null)
            {
                // A new FileItemLoader is made for each call, unlike the static key loader.
                FileItemLoader fileItemLoader = new FileItemLoader();
                XElement fileItemDocument = dataElement.Element("FileItem");
                if (fileItemDocument != null)
                {
                    settings.TemplateData = fileItemLoader.CreateFromXml(fileItemDocument);
                }
            }
        }

        protected override void createXml(PortableViewEntitySettings settings, XElement settingsXml)
        {
            if (settings.Key != null)
            {
                settingsXml.Add(_entityKeyLoader.CreateXml(settings.Key, "Key"));
            }
            settingsXml.SetValue("PortableViewName", settings.PortableViewName);
            settingsXml.SetValue("TemplateName", settings.TemplateName);
            settingsXml.SetValue("IsCustom", settings.IsCustom, false);

            if (settings.TemplateData != null)
            {
                FileItemLoader fileItemLoader = new FileItemLoader();
                // The wrapper is written only when there is template data, giving the two-level
                // shape the read side expects.
                XElement dataElement = new XElement("TemplateData");
                dataElement.Add(fileItemLoader.CreateXml(settings.TemplateData, "FileItem"));
                settingsXml.Add(dataElement);
            }
        }
    }
}
