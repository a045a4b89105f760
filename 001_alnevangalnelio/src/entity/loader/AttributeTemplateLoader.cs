/*
 * Converts attribute templates to and from XML and passes each single attribute element to an
 * EntityDefAttributeLoader. Reading takes the Name value and every Attribute child found under an
 * Attributes element. Writing sets Name and appends the attribute list only when that list is
 * non-empty.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class AttributeTemplateLoader : LoaderBase<AttributeTemplate>
    {
        protected EntityDefAttributeLoader _entityDefAttributeLoader;

        public AttributeTemplateLoader()
            : base((XName)"AttributeTemplate", (XName)"AttributeTemplates")
        {
            _entityDefAttributeLoader = new EntityDefAttributeLoader();
        }

        protected override void createFromXml(XElement attributeTemplateXml, AttributeTemplate attributeTemplate)
        {
            attributeTemplate.Name = attributeTemplateXml.GetString((XName)"Name");

            XElement attributesXml = attributeTemplateXml.Element((XName)"Attributes");
            // A template whose XML has no Attributes element keeps whatever attribute list it
            // already has.
            if (attributesXml != null)
            {
                foreach (XElement attributeXml in attributesXml.Elements((XName)"Attribute"))
                {
                    attributeTemplate.Attributes.Add(_entityDefAttributeLoader.CreateFromXml(attributeXml));
                }
            }
        }

        protected override void createXml(AttributeTemplate attributeTemplate, XElement attributeTemplateXml)
        {
            attributeTemplateXml.SetValue((XName)"Name", attributeTemplate.Name, null);

            // A null or empty list adds no Attributes child, and reading treats that absence as no
            // attributes.
            if (attributeTemplate.Attributes != null && attributeTemplate.Attributes.Count > 0)
            {
                attributeTemplateXml.Add(_entityDefAttributeLoader.CreateListXml(attributeTemplate.Attributes as IEnumerable<EntityDefAttribute>));
            }
        }
    }
}
