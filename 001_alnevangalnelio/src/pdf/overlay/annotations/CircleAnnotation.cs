/*
 * Serializes a circle annotation into an XFDF "circle" element. The on-screen rectangle is first
 * turned back into unrotated page coordinates, and then the element's style, color, dates, flags
 * and geometry are written. Interior color and rotation are added only when they carry a
 * non-default value. The border is turned off in the constructor, after the base constructor has
 * set it on.
 */
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    public class CircleAnnotation : Annotation
    {
        public CircleAnnotation(XfdfCircle xfdfCircle, PageRotationEngine rotationEngine) : base(xfdfCircle, rotationEngine)
        {
            ShowBorder = false;
        }

        public override XElement GenerateXElement(int pageNumber)
        {
            var ns = (XNamespace)"http://ns.adobe.com/xfdf/";
            // Undoes the canvas rotation and then converts to XFDF coordinates against the page
            // size, so the saved rect matches the unrotated page.
            AlnevanRect unrotatedRect = RotationEngine.UnRotateRect(CanvasRect).ToXfdfRect(PageSize);
            var ele = new XElement(ns + "circle",
                new XAttribute("style", Style),
                new XAttribute("width", LineWidth),
                new XAttribute("color", Color.ColorToHexString()),
                new XAttribute("opacity", Opacity),
                new XAttribute("creationdate", CreationDate),
                new XAttribute("date", Date),
                new XAttribute("flags", Flags ?? "print"),
                new XAttribute("name", Name),
                new XAttribute("page", (pageNumber - 1)),
                new XAttribute("rect", unrotatedRect.ToDoubleArrayString())
            );

            var interiorColor = FillColor;

            // A transparent fill writes no interior-color attribute.
            if (interiorColor != AlnevanPdfColors.Transparent)
            {
                ele.Add(new XAttribute("interior-color", FillColor.ColorToHexString()));
            }

            // A rotation of 0 writes no rotation attribute.
            if (Rotation != 0)
            {
                ele.Add(new XAttribute("rotation", Rotation));
            }

            return ele;
        }
    }
}
