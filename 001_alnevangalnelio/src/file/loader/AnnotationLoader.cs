/*
 * Maps an Annotation to and from an XML element by copying five string values, reading and writing
 * each one under the same element name.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file.loader
{
    public class AnnotationLoader : LoaderBase<Annotation>
    {
        public AnnotationLoader()
            : base("Annotation", "Annotations")
        {
        }

        /// <summary>
        /// Lets callers pick the singular and plural names handed to the base loader instead of
        /// "Annotation" and "Annotations".
        /// </summary>
        public AnnotationLoader(string singular, string plural)
            : base(singular, plural)
        {

        }

        protected override void createFromXml(XElement annotationXml, Annotation annotation)
        {
            annotation.Id = annotationXml.GetString("Id");
            annotation.Page = annotationXml.GetString("Page");
            // Dates stay as the raw strings from the XML and nothing here parses them. The
            // modified date lives under "ModDate", not "ModifiedDate".
            annotation.CreationDateString = annotationXml.GetString("CreationDate");
            annotation.ModifiedDateString = annotationXml.GetString("ModDate");
            annotation.Author = annotationXml.GetString("Author");
        }

        protected override void createXml(Annotation annotation, XElement annotationXml)
        {
            annotationXml.SetValue("Id",           annotation.Id);
            annotationXml.SetValue("Page",         annotation.Page);
            annotationXml.SetValue("CreationDate", annotation.CreationDateString);
            annotationXml.SetValue("ModDate",      annotation.ModifiedDateString);
            annotationXml.SetValue("Author",       annotation.Author);
        }
    }
}
