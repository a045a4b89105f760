/*
 * Wraps an XFDF polygon that is drawn and exported as a cloud outline. The vertex handling matches
 * a plain polygon: XfdfPoints are unrotated page coordinates, and ContentPoints are relative to
 * CanvasRect with rotation applied. Rotation rebuilds ContentPoints, while resizing and export
 * rebuild XfdfPoints from ContentPoints. On export, style is always "cloudy" with intensity "1",
 * whatever the Style property holds.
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
	public class PolygonCloudAnnotation : Annotation
	{
		public int OffsetX { get; set; }
		public int OffsetY { get; set; }
		public int ArcLength { get; protected set; } = 20;
		public List<AlnevanPoint> XfdfPoints { get; set; } = new List<AlnevanPoint>();
		public List<AlnevanPoint> ContentPoints { get; set; } = new List<AlnevanPoint>();

		public PolygonCloudAnnotation(XfdfPolygon xfdfCloud, PageRotationEngine rotationEngine) : base(xfdfCloud, rotationEngine)
		{
			XfdfPoints = xfdfCloud.Points;
			// Fills ContentPoints from the loaded vertices before the annotation is first shown.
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
			// When unrotated, the points are mapped with PageSize and CanvasRect alone.
			ContentPoints = XfdfPoints.FromXfdfToContentPoints(PageSize, CanvasRect);
		}

		public override XElement GenerateXElement(int pageNumber)
		{
			XNamespace ns = "http://ns.adobe.com/xfdf/";

			// Export starts from ContentPoints, so edits made on the canvas replace the loaded
			// vertices.
			XfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(ContentPoints, CanvasRect);
			// close the polygon
			if (XfdfPoints.First() != XfdfPoints.Last())
			{
				// Closes the outline by repeating the first vertex, turning A, B, C into A, B, C,
				// A. An empty list throws at First().
				var first = XfdfPoints.First();
				XfdfPoints.Add(first);
			}
			// The rect is unrotated and then converted to page coordinates using PageSize.
			var CanvasRotatedRect = RotationEngine.UnRotateRect(CanvasRect);
			var rect = CanvasRotatedRect.ToXfdfRect(PageSize);

			// Style and intensity are fixed values here. The page attribute is pageNumber - 1, so
			// page 1 is written as "0".
			var element = new XElement(ns + "polygon",
				new XAttribute("style", "cloudy"),
				new XAttribute("width", LineWidth),
				new XAttribute("intensity", "1"),
				new XAttribute("color", Color.ColorToHexString()),
				new XAttribute("opacity", Opacity),
				new XAttribute("creationdate", CreationDate),
				new XAttribute("date", Date),
				new XAttribute("flags", Flags),
				new XAttribute("name", Name),
				new XAttribute("page", pageNumber - 1),
				new XAttribute("rect", rect.ToDoubleArrayString()),
				new XElement(ns + "vertices", XfdfPoints.ToVertexString()));

			// Omits interior-color for a transparent fill, and omits fillopacity when it is zero.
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
			// The factors compare the new size with the current one; a height going from 50 to 100
			// gives yScale 2.
			var xScale = newRect.Width / Width;
			var yScale = newRect.Height / Height;

			// Points are scaled from the content origin, so (10, 25) with factors 2 and 2 becomes
			// (20, 50).
			var points = ContentPoints.Select(p => {
				var matrix = AlnevanMatrix.Identity;
				matrix.Scale(xScale, yScale);
				return matrix.Transform(p);
			}).ToList();

			ContentPoints = points;
			CanvasRect = new AlnevanRect(newRect.X, newRect.Y, newRect.Width, newRect.Height);
			ContentRect = new AlnevanRect(0, 0, newRect.Width, newRect.Height);
			// Must follow the CanvasRect update, since the conversion reads the rectangle.
			XfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(ContentPoints, CanvasRect);

			base.UpdateRect(newRect);
		}
	}
}
