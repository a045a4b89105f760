/*
 * Maps a SourceDef to and from XML. The name is a plain value, and each attribute definition
 * becomes an Attribute element inside an Attributes element, carrying its name, data type and
 * required flag. The loader needs no session, so InflowDefLoader can hold one static instance of
 * it.
 */
namespace alnevan.galnelio.inflow.loader
{
    using System.Xml.Linq;
    using alnevan.galnelio.entity;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;

    public class SourceDefLoader : LoaderBase<SourceDef>
    {
        public SourceDefLoader()
            : base(Xml.SourceDef, Xml.SourceDefs)
        {
        }

        protected override void createFromXml(XElement sourceDefXml, SourceDef sourceDef)
        {
            sourceDef.Name = sourceDefXml.GetString(Xml.Name);

            XElement attributesXml = sourceDefXml.Element(Xml.Attributes);
            if (attributesXml != null)
            {
                // Attributes are read in document order, so the list keeps the order in which
                // createXml wrote them; child elements with other names are ignored.
                foreach (XElement attributeXml in attributesXml.Elements(Xml.Attribute))
                {
                    SourceDefAttribute attribute = new SourceDefAttribute();
                    attribute.Name = attributeXml.GetString(Xml.Name);
                    attribute.DataType = attributeXml.GetEnum<EntityAttributeDataType>(Xml.DataType);
                    attribute.IsRequired = attributeXml.GetBool(Xml.IsRequired);

                    sourceDef.Attributes.Add(attribute);
                }
            }
        }

        protected override void createXml(SourceDef sourceDef, XElement sourceDefXml)
        {
            sourceDefXml.SetValue(Xml.Name, sourceDef.Name);

            // A null or empty attribute list writes no Attributes element; reading such XML adds
            // nothing to the attributes list.
            if (sourceDef.Attributes != null && sourceDef.Attributes.Count > 0)
            {
                XElement attributesXml = new XElement(Xml.Attributes);

                foreach (SourceDefAttribute attribute in sourceDef.Attributes)
                {
                    XElement attributeXml = new XElement(Xml.Attribute);
                    attributeXml.SetValue(Xml.Name, attribute.Name);
                    // The data type and required flag are written with
                    // EntityAttributeDataType.Default and false as their defaults, while
                    // createFromXml reads them with no fallback given.
                    attributeXml.SetValue(Xml.DataType, attribute.DataType, EntityAttributeDataType.Default);
                    attributeXml.SetValue(Xml.IsRequired, attribute.IsRequired, false);

                    attributesXml.Add(attributeXml);
                }

                sourceDefXml.Add(attributesXml);
            }
        }

        public static class Xml
        {
            public const string SourceDef = "SourceDef";

            public const string SourceDefs = "SourceDefs";

            public const string Name = "Name";

            public const string Attributes = "Attributes";

            public const string Attribute = "Attribute";

            public const string LineageAttributes = "LineageAttributes";

            public const string LineageAttribute = "LineageAttribute";

            public const string DataType = "DataType";

            public const string IsRequired = "IsRequired";

            public const string Type = "Type";
        }
    }
}
