using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

namespace alnevan.resourcebuilder.kBuilder.Project.App.XHelper
{
    /// <summary>
    /// Reads a compiled schema for the XML editor's completion: the root elements, and for a path
    /// of element names such as "//App/Entities" the children and attributes of its last element.
    /// </summary>
    public class XsdParser
    {
        /// <summary>
        /// The schema must already be compiled: ElementSchemaType, ContentTypeParticle and
        /// AttributeUses are filled in only by compilation.
        /// </summary>
        private readonly XmlSchema _schema;

        public XsdParser(XmlSchema schema)
        {
            _schema = schema;
        }

        public IEnumerable<XsdElementInformation> GetRoots()
        {
            return _schema.Elements.Values.Cast<XmlSchemaElement>().Select(Describe);
        }

        /// <summary>
        /// Null when the path names an element that the schema does not allow there.
        /// </summary>
        public XsdElementInformation GetInformation(string path)
        {
            // "//App/Entities" splits into "App" and "Entities"; a path of only slashes gives
            // nothing and returns null.
            var names = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0)
                return null;

            // Names are matched by local name only; the namespace is ignored, and the first match
            // wins.
            var element = _schema.Elements.Values.Cast<XmlSchemaElement>().FirstOrDefault(e => e.QualifiedName.Name == names[0]);
            foreach (var name in names.Skip(1))
            {
                if (element == null)
                    return null;

                element = ChildElements(element).FirstOrDefault(e => e.QualifiedName.Name == name);
            }

            return element == null ? null : Describe(element);
        }

        private static XsdElementInformation Describe(XmlSchemaElement element)
        {
            var information = new XsdElementInformation(element.QualifiedName.Name, TypeName(element.ElementSchemaType));
            foreach (var child in ChildElements(element))
            {
                // A name that occurs in several branches of a choice is listed once, with the type
                // of its first occurrence.
                if (information.Elements.All(e => e.Name != child.QualifiedName.Name))
                    information.Elements.Add(new XsdElementInformation(child.QualifiedName.Name, TypeName(child.ElementSchemaType)));
            }

            if (element.ElementSchemaType is XmlSchemaComplexType complexType)
            {
                foreach (XmlSchemaAttribute attribute in complexType.AttributeUses.Values)
                    information.Attributes.Add(new XsdAttributeInformation(attribute.QualifiedName.Name, TypeName(attribute.AttributeSchemaType)));
            }

            return information;
        }

        private static IEnumerable<XmlSchemaElement> ChildElements(XmlSchemaElement element)
        {
            var complexType = element.ElementSchemaType as XmlSchemaComplexType;
            return complexType == null ? Enumerable.Empty<XmlSchemaElement>() : Elements(complexType.ContentTypeParticle);
        }

        /// <summary>
        /// Walks sequences, choices and alls in order; wildcards and other particles yield no
        /// elements.
        /// </summary>
        private static IEnumerable<XmlSchemaElement> Elements(XmlSchemaParticle particle)
        {
            if (particle is XmlSchemaElement element)
            {
                yield return element;
            }
            else if (particle is XmlSchemaGroupBase group)
            {
                foreach (var item in group.Items.OfType<XmlSchemaParticle>())
                {
                    foreach (var child in Elements(item))
                        yield return child;
                }
            }
        }

        private static string TypeName(XmlSchemaType type)
        {
            if (type == null)
                return string.Empty;

            // An anonymous type falls back to its type code, so a restriction of xs:int reads
            // "Int"; a null type gives an empty string.
            return !string.IsNullOrEmpty(type.Name) ? type.Name : type.TypeCode.ToString();
        }
    }
}
