/*
 * Parses an XFDF line annotation, wraps it in a LineAnnotation with an unrotated 600 by 800 page,
 * and checks that the leader length is written with a decimal point while the de-DE culture is in
 * force. The factory's first result is cast to XfdfLine, so the markup must parse to a line.
 */
using System.Globalization;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.overlay.annotations;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using Xunit;

namespace Program.Tests.galnelio
{
    public class LineAnnotationTests
    {
        /// <summary>
        /// A fixed page for the rotation engine: no rotation, zoom 1 and a 600 by 800 size, so the
        /// page itself changes no coordinates.
        /// </summary>
        private class Page : IRotatablePage
        {
            public AlnevanRotation PageRotation => AlnevanRotation.Rotate0;
            public AlnevanRotation InternalPageRotation => AlnevanRotation.Rotate0;
            public double ZoomLevel => 1;
            public AlnevanSize FullSizePageSize => new AlnevanSize(600, 800);
        }

        [Fact]
        public void ALeaderLengthIsWrittenWithADecimalPointUnderACommaCulture()
        {
            var xfdfLine = (XfdfLine)new XfdfAnnotationFactory().ParseXfdf(
                "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots>" +
                "<line page=\"0\" rect=\"0,0,100,100\" start=\"5,6\" end=\"50,60\" name=\"l1\" color=\"#000000\" style=\"solid\" width=\"1\" creationdate=\"D:20240101000000Z\" IT=\"LineDimension\" contents=\"2.5 m\"/>" +
                "</annots></xfdf>")[0];
            // LeaderLength is set after construction, replacing whatever was read from the markup.
            var line = new LineAnnotation(xfdfLine, new PageRotationEngine(new Page())) { LeaderLength = 2.5 };
            using (new CultureScope(new CultureInfo("de-DE")))
            {
                // Under de-DE, 2.5 would normally print as 2,5; the expected 2.5 means the value
                // is written independently of the current culture.
                Assert.Equal("2.5", line.GenerateXElement(1).Attribute("leaderLength").Value);
            }
        }
    }
}
