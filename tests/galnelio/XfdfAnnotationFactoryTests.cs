/*
 * Parses XFDF annotation markup with XfdfAnnotationFactory, writes each annotation back to XFDF
 * and checks which attributes survive: a freetext's interior and text colors, rotation on each
 * markup kind, a dimension line's leader values and a polygon's fill. The tests share one helper
 * that does the parse-and-write step.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.pdf.xelement;
using Xunit;

namespace Program.Tests.galnelio
{
    public class XfdfAnnotationFactoryTests
    {
        [Fact]
        public void AFreetextKeepsItsTextAndInteriorColorWhenWrittenBackToXfdf()
        {
            // The written freetext is also read again through CreateFromXElement, so its text
            // color and contents have to survive both directions.
            XElement written = roundTrip("<freetext page=\"0\" rect=\"10,20,110,80\" name=\"ft1\" color=\"#000000\" TextColor=\"#FF0000\" interior-color=\"#00FF00\"><contents>Check</contents></freetext>");

            Assert.Equal("#00FF00", written.Attribute("interior-color")?.Value);
            var back = Assert.IsType<XfdfFreetext>(new XfdfAnnotationFactory().CreateFromXElement(written));
            Assert.Equal("#FF0000", back.TextColor);
            Assert.Equal("Check", back.Contents);
        }

        [Fact]
        public void EachMarkupKeepsItsRotationWhenWrittenBackToXfdf()
        {
            var annotations = new[]
            {
                "<line page=\"0\" rect=\"0,0,100,100\" start=\"5,6\" end=\"50,60\" name=\"l1\" rotation=\"90\"/>",
                "<strikeout page=\"0\" rect=\"10,20,110,80\" coords=\"10,80,110,80,10,20,110,20\" name=\"s1\" rotation=\"90\"/>",
                "<underline page=\"0\" rect=\"10,20,110,80\" coords=\"10,80,110,80,10,20,110,20\" name=\"u1\" rotation=\"90\"/>",
                "<circle page=\"0\" rect=\"10,20,110,80\" name=\"c1\" rotation=\"90\"/>",
                "<square page=\"0\" rect=\"10,20,110,80\" name=\"q1\" rotation=\"90\"/>",
                "<squiggly page=\"0\" rect=\"10,20,110,80\" coords=\"10,80,110,80,10,20,110,20\" name=\"w1\" rotation=\"90\"/>",
                "<highlight page=\"0\" rect=\"10,20,110,80\" coords=\"10,80,110,80,10,20,110,20\" name=\"h1\" rotation=\"90\"/>"
            };
            // Assert.All names each markup whose written element lacks a rotation of 90.
            Assert.All(annotations, a => Assert.Equal("90", roundTrip(a).Attribute("rotation")?.Value));
        }

        [Fact]
        public void ADimensionLineKeepsItsLeaderWhenWrittenBackToXfdf()
        {
            var line = roundTrip("<line page=\"0\" rect=\"0,0,100,100\" start=\"5,6\" end=\"50,60\" name=\"l2\" IT=\"LineDimension\" leaderLength=\"20\" leaderExtend=\"5\" contents=\"12 m\"/>");
            // The leader length, the leader extension and the contents text have to be written
            // back exactly as read.
            Assert.Equal(new[] { "20", "5", "12 m" }, new[] { "leaderLength", "leaderExtend", "contents" }.Select(a => line.Attribute(a)?.Value));
        }

        [Fact]
        public void APolygonKeepsItsFillAndRotationWhenWrittenBackToXfdf()
        {
            var polygon = roundTrip("<polygon page=\"0\" rect=\"0,0,100,100\" name=\"p1\" fillopacity=\"0.5\" interior-color=\"#00FF00\" rotation=\"90\"><vertices>0,0;100,0;50,100</vertices></polygon>");
            Assert.Equal(new[] { "0.5", "#00FF00", "90" }, new[] { "fillopacity", "interior-color", "rotation" }.Select(a => polygon.Attribute(a)?.Value));
        }

        /// <summary>
        /// Wraps one annotation in an xfdf root and annots container in the XFDF namespace, parses
        /// it, takes the first annotation and writes it back as an XElement.
        /// </summary>
        private static XElement roundTrip(string annotation)
        {
            var factory = new XfdfAnnotationFactory();
            // ParseXfdf returns the annotations as an indexed list; index 0 is the only one here.
            var parsed = factory.ParseXfdf("<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots>" + annotation + "</annots></xfdf>")[0];
            return factory.CreateFromXfdf(parsed);
        }
    }
}
