/*
 * Represents a rectangle annotation whose whole geometry is its CanvasRect, with no separate point
 * lists. GenerateXElement unrotates that rectangle and converts it to page coordinates to build an
 * XFDF square element. Styling comes from the base annotation's properties. Unlike the polygon
 * types, it never writes fillopacity.
 */
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.overlay.annotations
{
	public class SquareAnnotation : Annotation
	{
		public XfdfSquare Square => XfdfBase as XfdfSquare;

		public SquareAnnotation(XfdfSquare xfdfSquare, PageRotationEngine rotationEngine) : base(xfdfSquare, rotationEngine)
		{
			ShowBorder = false;
		}

		public override XElement GenerateXElement(int pageNumber)
		{
			XNamespace ns = "http://ns.adobe.com/xfdf/";
			// Unrotating first makes the exported rect match the unrotated page.
			var CanvasRotatedRect = RotationEngine.UnRotateRect(CanvasRect);
			var rect = CanvasRotatedRect.ToXfdfRect(PageSize);

			// The page attribute is zero-based, so pageNumber 2 is written as "1".
			var element = new XElement(ns + "square",
				new XAttribute("style", Style),
				new XAttribute("width", LineWidth),
				new XAttribute("color", Color.ColorToHexString()),
				new XAttribute("opacity", Opacity),
				new XAttribute("creationdate", CreationDate),
				new XAttribute("date", Date),
				new XAttribute("flags", Flags),
				new XAttribute("name", Name),
				new XAttribute("page", pageNumber - 1),
				new XAttribute("rect", rect.ToDoubleArrayString()));
		
			// interior-color is left out when the fill is transparent.
			if (FillColor != AlnevanPdfColors.Transparent)
			{
				element.Add(new XAttribute("interior-color", FillColor.ColorToHexString()));
			}

			if (Rotation != 0)
			{
				element.Add(new XAttribute("rotation", Rotation));
			}
			return element;
		}

	}
}
