/*
 * Tests AnnotationXmlRotationHelper, which takes XFDF text with a source page and a target page
 * and returns the annotations placed for the target page's rotation.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.pdf;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AnnotationXmlRotationHelperTests
    {
        /// <summary>
        /// Every page is 600 by 800, so only the rotation angle differs between source and target.
        /// </summary>
        private static PageData page(int rotation) => new PageData { Width = 600, Height = 800, InternalRotationAngle = rotation };

        [Fact]
        public void AnXfdfWithoutAnnotationsComesBackUnchanged()
        {
            const string xfdf = "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\" />";

            Assert.Equal(XElement.Parse(xfdf).ToString(), new AnnotationXmlRotationHelper(xfdf, page(0), page(90)).UpdateAnnotations());
        }

        [Fact]
        public void FractionalCoordinatesAreTurnedWithDecimalPointsUnderACommaCulture()
        {
            using (new CultureScope(new CultureInfo("de-DE")))
            {
                var turned = new AnnotationXmlRotationHelper(
                    "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots><square page=\"0\" rect=\"10.5,20,110,80\" name=\"sq\"/></annots></xfdf>",
                    page(0), page(180)).UpdateAnnotations();

                // A 180-degree turn maps x to 600 - x and y to 800 - y, so 10.5,20,110,80 becomes
                // 589.5,780,490,720, written with a decimal point despite the German comma
                // culture.
                Assert.Equal("589.5,780,490,720", XElement.Parse(turned).Descendants(XName.Get("square", "http://ns.adobe.com/xfdf/")).Single().Attribute("rect").Value);
            }
        }
    }
}
