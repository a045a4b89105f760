using System.Xml.Linq;
using alnevan.galnelio.pdf.xelement;
using Xunit;

namespace Program.Tests.galnelio_D
{
    public class XfdfAnnotationFactoryTests
    {
        [Fact]
        public void AFreetextKeepsItsTextColorWhenWrittenBackToXfdf()
        {
            var factory = new XfdfAnnotationFactory();
            var note = factory.ParseXfdf(
                "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots>" +
                "<freetext page=\"0\" rect=\"10,20,110,80\" name=\"ft1\" color=\"#000000\" TextColor=\"#FF0000\"><contents>Check</contents></freetext>" +
                "</annots></xfdf>")[0];

            XElement written = factory.CreateFromXfdf(note);

            var back = Assert.IsType<XfdfFreetext>(factory.CreateFromXElement(written));
            Assert.Equal("#FF0000", back.TextColor);
            Assert.Equal("Check", back.Contents);
        }
    }
}
