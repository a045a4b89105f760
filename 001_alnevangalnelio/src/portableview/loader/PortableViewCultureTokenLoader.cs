/*
 * Maps the five string values of a PortableViewCultureToken to child elements of the same names
 * and back: app name, view name, localized value, token and culture code.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewCultureTokenLoader : LoaderBase<PortableViewCultureToken>
    {

        /// <summary>
        /// With no session given, null is passed to the base loader.
        /// </summary>
        public PortableViewCultureTokenLoader() : this(null) { }

        public PortableViewCultureTokenLoader(SessionInstance session)
            : base("PortableViewCultureToken", "PortableViewCultureTokens", session) { }

        protected override void createFromXml(XElement cultureTokenXml, PortableViewCultureToken cultureToken)
        {
            cultureToken.AppName = cultureTokenXml.GetString("AppName");
            cultureToken.PortableViewName = cultureTokenXml.GetString("PortableViewName");
            cultureToken.LocalizedValue = cultureTokenXml.GetString("LocalizedValue");
            cultureToken.CultureToken = cultureTokenXml.GetString("CultureToken");
            cultureToken.CultureCode = cultureTokenXml.GetString("CultureCode");
        }

        /// <summary>
        /// Writes the same five names that are read above, so the two methods must change together.
        /// </summary>
        protected override void createXml(PortableViewCultureToken cultureToken, XElement cultureTokenXml)
        {
            cultureTokenXml.SetValue("AppName", cultureToken.AppName);
            cultureTokenXml.SetValue("PortableViewName", cultureToken.PortableViewName);
            cultureTokenXml.SetValue("LocalizedValue", cultureToken.LocalizedValue);
            cultureTokenXml.SetValue("CultureToken", cultureToken.CultureToken);
            cultureTokenXml.SetValue("CultureCode", cultureToken.CultureCode);
        }
    }
}
