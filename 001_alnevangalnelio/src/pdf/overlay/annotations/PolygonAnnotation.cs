/*
 * Wraps an XFDF polygon as an editable overlay annotation whose vertices exist in two forms.
 * XfdfPoints hold unrotated page coordinates, and ContentPoints hold the same vertices relative to
 * CanvasRect with page rotation applied. Rotation changes rebuild ContentPoints from XfdfPoints.
 * Resizing and export go the other way and rebuild XfdfPoints from ContentPoints, so content edits
 * win.
 */
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.overlay.annotations
{
	public class PolygonAnnotation : Annotation
	{
		public List<AlnevanPoint> XfdfPoints { get; set; } = new List<AlnevanPoint>();
		public List<AlnevanPoint> ContentPoints { get; set; } = new List<AlnevanPoint>();

		public PolygonAnnotation(XfdfPolygon xfdfPolygon, PageRotationEngine rotationEngine) : base(xfdfPolygon, rotationEngine)
		{
			XfdfPoints = xfdfPolygon.Points;
			// Builds ContentPoints from the loaded vertices so the polygon can be drawn straight
			// after construction.
			UpdateRotation(false);
			ShowBorder = false;
		}

		public override void UpdateRotation(bool revertFirst = true)
		{
			base.UpdateRotation(revertFirst);
			ContentPoints = RotationEngine.RotateXfdfPointsToContentPoints(XfdfPoints, CanvasRect);
		}

		public override void RevertRotation()
		{
			base.RevertRotation();
			// Without rotation, the points are mapped using only PageSize and CanvasRect instead
			// of going through the rotation engine.
			ContentPoints = XfdfPoints.FromXfdfToContentPoints(PageSize, CanvasRect);
		}

		public override XElement GenerateXElement(int pageNumber)
		{
			XNamespace ns = "http://ns.adobe.com/xfdf/";

			// Rebuilt from ContentPoints so moves and resizes made since loading are what gets
			// exported.
			XfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(ContentPoints, CanvasRect);
			// close the polygon
			if (XfdfPoints.First() != XfdfPoints.Last())
			{
				// Repeats the first vertex at the end, so A, B, C is written as A, B, C, A.
				// First() throws on an empty list, so at least one vertex is required.
				var first = XfdfPoints.First();
				XfdfPoints.Add(first);
			}
			// The rect is unrotated before conversion, so the XFDF rect describes the page as
			// stored, not as displayed.
			var CanvasRotatedRect = RotationEngine.UnRotateRect(CanvasRect);
			var rect = CanvasRotatedRect.ToXfdfRect(PageSize);

			// The page attribute is zero-based: pageNumber 1 is written as page="0".
			var element = new XElement(ns + "polygon",
				new XAttribute("style", Style),
				new XAttribute("width", LineWidth),
				new XAttribute("color", Color.ColorToHexString()),
				new XAttribute("opacity", Opacity),
				new XAttribute("creationdate", CreationDate),
				new XAttribute("date", Date),
				new XAttribute("flags", Flags),
				new XAttribute("name", Name),
				new XAttribute("page", pageNumber - 1),
				new XAttribute("rect", rect.ToDoubleArrayString()),
				new XElement(ns + "vertices", XfdfPoints.ToVertexString()));

			// Interior colour is written only for a non-transparent fill, and fillopacity is also
			// left out when it is zero.
			if (FillColor != AlnevanPdfColors.Transparent)
			{
				element.Add(new XAttribute("interior-color", FillColor.ColorToHexString()));
				if (FillOpacity != 0)
				{
					element.Add(new XAttribute("fillopacity", FillOpacity));
				}
			}

			if (Rotation != 0)
			{
				element.Add(new XAttribute("rotation", Rotation));
			}
			return element;
		}

		public override void UpdateRect(AlnevanRect newRect)
		{
			// Each factor is the new size over the current size; a width going from 100 to 150
			// gives xScale 1.5.
			var xScale = newRect.Width / Width;
			var yScale = newRect.Height / Height;

			// Scaling is about the content origin, so with factors 1.5 and 2 the point (40, 20)
			// becomes (60, 40).
			var points = ContentPoints.Select(p => {
				var matrix = AlnevanMatrix.Identity;
				matrix.Scale(xScale, yScale);
				return matrix.Transform(p);
			}).ToList();

			ContentPoints = points;
			CanvasRect = new AlnevanRect(newRect.X, newRect.Y, newRect.Width, newRect.Height);
			ContentRect = new AlnevanRect(0, 0, newRect.Width, newRect.Height);
			// Runs after CanvasRect is replaced, because the conversion depends on the new
			// rectangle.
			XfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(ContentPoints, CanvasRect);

			base.UpdateRect(newRect);
		}
	}
}
