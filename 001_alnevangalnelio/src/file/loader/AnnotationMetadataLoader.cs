/*
 * Reads and writes an AnnotationMetadata element that holds a time stamp plus two annotation
 * lists, "Annotations" and "RemovedAnnotations", each made of "Annotation" children. One
 * AnnotationLoader instance, created in the constructor, handles the entries of both lists. Loaded
 * annotations are added keyed by their Id. On writing, only the collections' values are emitted,
 * so the keys never appear in the XML and are rebuilt from each annotation's Id on the next read.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file.loader
{
    public class AnnotationMetadataLoader : LoaderBase<AnnotationMetadata>
    {
        /// <summary>
        /// Used by both the read and the write path, and assigned only in the parameterless
        /// constructor.
        /// </summary>
        private AnnotationLoader _annotationLoader;

        public AnnotationMetadataLoader()
            : base("AnnotationMetadata", "AnnotationMetadata") 
        {
            _annotationLoader = new AnnotationLoader();
        }

        protected override void createFromXml(XElement annotationMetadataXml, AnnotationMetadata annotationMetadata)
        {
            annotationMetadata.TimeStamp = annotationMetadataXml.GetDateTime("TimeStamp");

            // A missing "Annotations" element leaves the Annotations collection as it was. The
            // collection must already exist, since entries are added to it rather than assigned.
            var annotationsXml = annotationMetadataXml.Element("Annotations");
            if (annotationsXml != null)
            {
                var annotationList = _annotationLoader.CreateListFromXml(annotationsXml, "Annotation");
                if (annotationList != null)
                {
                    if(annotationList.Any())
                    {
                        foreach(var annotation in annotationList)
                        {
                            annotationMetadata.Annotations.Add(annotation.Id, annotation);
                        }
                    }
                }
            }

            // Entries under RemovedAnnotations are added to RemovedAnnotations.
            var removedAnnotationsXml = annotationMetadataXml.Element("RemovedAnnotations");
            if (removedAnnotationsXml != null)
            {
                var annotationList = _annotationLoader.CreateListFromXml(removedAnnotationsXml, "Annotation");
                if (annotationList != null)
                {
                    if (annotationList.Any())
                    {
                        foreach (var annotation in annotationList)
                        {
                            annotationMetadata.RemovedAnnotations.Add(annotation.Id, annotation);
                        }
                    }
                }
            }
        }

        protected override void createXml(AnnotationMetadata annotationMetadata, XElement annotationMetadataXml)
        {
            annotationMetadataXml.SetValue("TimeStamp", annotationMetadata.TimeStamp);

            // A null or empty collection produces no element at all. On the next read that leaves
            // the matching collection untouched.
            if (annotationMetadata.Annotations != null && annotationMetadata.Annotations.Any())
            {
                var annotationsXml = _annotationLoader.CreateListXml(annotationMetadata.Annotations.Values, "Annotations", "Annotation");
                annotationMetadataXml.Add(annotationsXml);
            }

            if (annotationMetadata.RemovedAnnotations != null && annotationMetadata.RemovedAnnotations.Any())
            {
                var removedAnnotationXml = _annotationLoader.CreateListXml(annotationMetadata.RemovedAnnotations.Values, "RemovedAnnotations", "Annotation");
                annotationMetadataXml.Add(removedAnnotationXml);
            }
        }
    }

}
