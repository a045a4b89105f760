/*
 * Reads and writes a LogoOption as XML on top of the shared app-resource handling in the base
 * class. Both directions call the base method first, then handle an optional Key child through a
 * shared EntityKeyLoader, then the name, label, attribute path and logo type. LogoOptionXml holds
 * the element names that both directions use, so reading and writing stay in step.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
    public class LogoOptionLoader : AppResourceLoaderBase<LogoOption>
    {
        /// <summary>
        /// Static, so one key loader serves every LogoOptionLoader instance.
        /// </summary>
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();

        /// <summary>
        /// With no session given, null is passed through to the base loader.
        /// </summary>
        public LogoOptionLoader() : this(null) { }

        public LogoOptionLoader(SessionInstance session)
            : base(LogoOptionXml.LogoOption, LogoOptionXml.LogoOptions, session) { }

        protected override void createFromXml(XElement logoOptionXml, LogoOption logoOption)
        {
            base.createFromXml(logoOptionXml, logoOption);

            //Key
            XElement keyDocument = logoOptionXml.Element(LogoOptionXml.Key);
            // A missing Key element leaves the option's existing key as it is.
            if (keyDocument != null)
            {
                logoOption.Key = _entityKeyLoader.CreateFromXml(keyDocument);
            }


            logoOption.Name = logoOptionXml.GetString(LogoOptionXml.Name);
            logoOption.Label = logoOptionXml.GetString(LogoOptionXml.Label);
            logoOption.AttributePath = logoOptionXml.GetString(LogoOptionXml.AttributePath);
            // EnumHelper turns the Type text into a PortableViewLogoType. Writing uses ToString,
            // so the stored text is the enum member name that this parse reads back.
            logoOption.Type = EnumHelper<PortableViewLogoType>.Parse(logoOptionXml.GetString(LogoOptionXml.Type));
        }

        protected override void createXml(LogoOption logoOption, XElement logoOptionXml)
        {
            base.createXml(logoOption, logoOptionXml);

            //Key
            if (logoOption.Key != null)
            {
                // The key is written only when present, matching the optional read above.
                logoOptionXml.Add(_entityKeyLoader.CreateXml(logoOption.Key, LogoOptionXml.Key));
            }

            logoOptionXml.SetValue(LogoOptionXml.AttributePath, logoOption.AttributePath);
            logoOptionXml.SetValue(LogoOptionXml.Name, logoOption.Name);
            logoOptionXml.SetValue(LogoOptionXml.Label, logoOption.Label);
            logoOptionXml.SetValue(LogoOptionXml.Type, logoOption.Type.ToString());
        }
    }

    /// <summary>
    /// Element names for a logo option. Changing one changes both the read and the write side of
    /// LogoOptionLoader.
    /// </summary>
    public class LogoOptionXml
    {
        public const string LogoOptions = "LogoOptions";
        public const string LogoOption = "LogoOption";
        public const string Key = "Key";
        public const string Name = "Name";
        public const string Label = "Label";
        public const string Type = "Type";
        public const string AttributePath = "AttributePath";

        public LogoOptionXml() { }
    }
}
