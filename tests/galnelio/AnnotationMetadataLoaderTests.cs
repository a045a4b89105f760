/*
 * Checks that annotation metadata keeps active and removed annotations apart. This holds both
 * through the loader's XML save and load and through the copy constructor.
 */
using System.Xml.Linq;
using alnevan.galnelio.file;
using alnevan.galnelio.file.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AnnotationMetadataLoaderTests
    {
        [Fact]
        public void RemovedAnnotationsComeBackAsRemovedThroughSaveAndLoad()
        {
            var metadata = new AnnotationMetadata();
            metadata.Annotations.Add("a1", new Annotation { Id = "a1", Author = "Ann" });
            metadata.RemovedAnnotations.Add("a2", new Annotation { Id = "a2", Author = "Bob" });
            var loader = new AnnotationMetadataLoader();

            // The saved element is written to text and parsed again, so the load works from
            // serialized XML and not from the same in-memory element.
            AnnotationMetadata back = loader.CreateFromXml(XElement.Parse(loader.CreateXml(metadata).ToString()));

            Assert.Equal(new[] { "a1" }, back.Annotations.Keys);
            Assert.Equal(new[] { "a2" }, back.RemovedAnnotations.Keys);
            Assert.Equal("Bob", back.RemovedAnnotations["a2"].Author);
        }

        [Fact]
        public void ACopyKeepsRemovedAnnotationsWhenNoActiveAnnotationIsLeft()
        {
            var metadata = new AnnotationMetadata();
            metadata.RemovedAnnotations.Add("a2", new Annotation { Id = "a2", Author = "Bob" });

            // The source holds no active annotation, so this copy covers the case where only
            // removed annotations exist and must still carry Bob's entry.
            var copy = new AnnotationMetadata(metadata);

            Assert.Equal("Bob", Assert.Single(copy.RemovedAnnotations).Value.Author);
        }
    }
}
