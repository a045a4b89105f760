/*
 * Holds SVG markup templates for the open, closed and map pin shapes as static strings.
 * PinSvgHelper.GetPinSVG picks one by pin kind, parses it and replaces the content of the text
 * elements whose id is Label or Number. Everything else in the templates, such as colours,
 * geometry and view box, passes through unchanged into the image generator.
 */
using System.Net.Http.Headers;

namespace alnevan.galnelio.pdf.pins
{
    public static class PinDefinitions
    {
        /// <summary>
        /// Same drawing as OpenPin plus a thin rectangle rotated 45 degrees about (17.5, 15) across
        /// the circle. The fixed APP and [Number] texts are placeholders that GetPinSVG overwrites.
        /// </summary>
        public static string ClosedPin = @"<svg viewbox=""0 0 48 48"">
                <text id=""Label"" x=""23"" y=""19"" text-anchor=""middle"" stroke=""#00809b"" fill=""#00809b"" font-size=""8.25px"" font-family=""Roboto-Bold, Roboto"" stroke-width=""0.15px"">APP</text>
                <text id=""Number"" x=""23"" y=""42"" text-anchor=""middle"" stroke=""#00809b"" fill=""#00809b"" font-size=""9.25px"" font-family=""Roboto-Bold, Roboto"" stroke-width=""0.15px"">[Number]</text>
                <circle style=""fill:none;stroke:#00809b;stroke-width:2.5"" cx=""23"" cy=""16"" r=""12""/>
                <rect style=""fill:#00809b;"" x=""10"" y=""30.5"" width=""27"" height=""3""/>
                <rect style=""fill:#00809b;"" x=""10"" y=""10"" width=""25"" height=""1.5"" transform=""rotate(45 17.5 15)""/>
            </svg>";

        public static string OpenPin = @"<svg viewbox=""0 0 48 48"">
                <text id=""Label"" x=""23"" y=""19"" text-anchor=""middle"" stroke=""#00809b"" fill=""#00809b"" font-size=""8.25px"" font-family=""Roboto-Bold, Roboto"" stroke-width=""0.15px"">APP</text>
                <text id=""Number"" x=""23"" y=""42"" text-anchor=""middle"" stroke=""#00809b"" fill=""#00809b"" font-size=""9.25px"" font-family=""Roboto-Bold, Roboto"" stroke-width=""0.15px"">[Number]</text>
                <circle style=""fill:none;stroke:#00809b;stroke-width:2.5"" cx=""23"" cy=""16"" r=""12""/>
                <rect style=""fill:#00809b;"" x=""10"" y=""30.5"" width=""27"" height=""3""/>
            </svg>";

        /// <summary>
        /// Has no text elements, so the label and number given to GetPinSVG leave this markup
        /// unchanged. Its viewBox crops to a 10 by 20 region around the marker path.
        /// </summary>
        public static string MapPin = @"<svg width=""56px"" height=""56px"" viewBox=""7 2 10 20"">
    <path fill=""#00809b"" d=""M12,11.5A2.5,2.5 0 0,1 9.5,9A2.5,2.5 0 0,1 12,6.5A2.5,2.5 0 0,1 14.5,9A2.5,2.5 0 0,1 12,11.5M12,2A7,7 0 0,0 5,9C5,14.25 12,22 12,22C12,22 19,14.25 19,9A7,7 0 0,0 12,2Z"" />
</svg>";

    }
}
