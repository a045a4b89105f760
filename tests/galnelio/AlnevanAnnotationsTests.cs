/*
 * Checks that removing stamps in collaboration mode drops the Stamp annotation from a set and
 * keeps the closed Square markup. The result is judged by the ids left in the set.
 */
using System.Linq;
using alnevan.galnelio.annotations;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AlnevanAnnotationsTests
    {
        [Fact]
        public void RemovingStampsInCollaborationModeKeepsAClosedNonStampMarkup()
        {
            var set = new AlnevanAnnotationSet()
                .RawData("<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots><stamp name=\"s1\"/><square name=\"q1\"/></annots></xfdf>")
                .Annotation(new BaseAnnotation().Id("s1").Type("Stamp"))
                .Annotation(new BaseAnnotation().Id("q1").Type("Square").Status(AnnotationStatus.Closed));
            var root = new AlnevanAnnotations().CollaborationMode(true);
            root.Add(set);

            // The removal is called on the root, but the assertion reads the set directly, so the
            // set must have been added to the root first.
            root.RemoveStampAnnotations();

            Assert.Equal(new[] { "q1" }, set.Annotations().Select(a => a.Id()).ToArray());
        }
    }
}
