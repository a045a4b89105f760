/*
 * Converts a PortableViewEntityAttributeToken to and from XML. It carries the app and view names,
 * a path, relative and absolute token text, a description, the data type both as an enum and as
 * text, an entity definition name and label, and a level number. A third constructor lets callers
 * choose the singular and plural element names, so the same mapping can be stored under other
 * element names.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewEntityAttributeTokenLoader : LoaderBase<PortableViewEntityAttributeToken>
    {
        public PortableViewEntityAttributeTokenLoader() : this(null) { }

        public PortableViewEntityAttributeTokenLoader(SessionInstance session)
            : base("PortableViewEntityAttributeToken", "PortableViewEntityAttributeTokens", session) { }

        /// <summary>
        /// Casting to XName lets plain strings be passed to the base constructor.
        /// </summary>
        public PortableViewEntityAttributeTokenLoader(String singularXmlName, String pluralXmlName, SessionInstance session) : base((XName)singularXmlName, (XName)pluralXmlName, session) { }

        protected override void createFromXml(XElement tokenXml, PortableViewEntityAttributeToken token)
        {
            token.AppName = tokenXml.GetString("AppName");
            token.PortableViewName = tokenXml.GetString("PortableViewName");
            token.Path = tokenXml.GetString("Path");
            token.RelativeAttributeToken = tokenXml.GetString("RelativeAttributeToken");
            token.AbsoluteAttributeToken = tokenXml.GetString("AbsoluteAttributeToken");
            token.Description = tokenXml.GetString("Description");
            // EnumHelper parses the DataType text into EntityAttributeDataType. The value is
            // written back with ToString, which gives the enum member name.
            token.DataType = EnumHelper<alnevan.galnelio.entity.EntityAttributeDataType>.Parse(tokenXml.GetString("DataType"));
            // DataTypeString is a separate text value, read and written independently of DataType.
            token.DataTypeString = tokenXml.GetString("DataTypeString");
            token.EntityDefName = tokenXml.GetString("EntityDefName");
            token.EntityDefLabel = tokenXml.GetString("EntityDefLabel");
            // Level is read with GetInt and written with 0 as its default.
            token.Level = tokenXml.GetInt("Level");
        }

        protected override void createXml(PortableViewEntityAttributeToken token, XElement tokenXml)
        {
            // Writes the same element names that createFromXml reads, so a name changed in one
            // method must change in the other.
            tokenXml.SetValue("AppName", token.AppName);
            tokenXml.SetValue("PortableViewName", token.PortableViewName);
            tokenXml.SetValue("Path", token.Path);
            tokenXml.SetValue("RelativeAttributeToken", token.RelativeAttributeToken);
            tokenXml.SetValue("AbsoluteAttributeToken", token.AbsoluteAttributeToken);
            tokenXml.SetValue("Description", token.Description);
            tokenXml.SetValue("DataType", token.DataType.ToString());
            tokenXml.SetValue("DataTypeString", token.DataTypeString);
            tokenXml.SetValue("EntityDefName", token.EntityDefName);
            tokenXml.SetValue("EntityDefLabel", token.EntityDefLabel);
            tokenXml.SetValue("Level", token.Level, 0);
        }
    }
}
