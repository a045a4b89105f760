/*
 * Represents a squiggly text-markup annotation stored as quads. XfdfQuads hold unrotated page
 * coordinates, and ContentQuads hold the same quads relative to CanvasRect with rotation applied.
 * Rotation changes rebuild ContentQuads from XfdfQuads. Export flattens ContentQuads back into
 * unrotated page points and writes them as the coords attribute, alongside the rect and an apref
 * child.
 */
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.overlay.annotations
{
	public class SquigglyAnnotation : Annotation
	{
		private XfdfSquiggly _xfdfSquiggly;
		public string Coords { get; set; }
		public List<AlnevanPoint> XfdfPoints { get; set; } = new List<AlnevanPoint>();
		public List<AnnotationQuad> XfdfQuads { get; set; } = new List<AnnotationQuad>();
		public List<AnnotationQuad> ContentQuads { get; set; } = new List<AnnotationQuad>();

		public SquigglyAnnotation(XfdfSquiggly xfdfSquiggly, PageRotationEngine rotationEngine) : base(xfdfSquiggly, rotationEngine)
		{
			Coords = xfdfSquiggly.Coords;

			Opacity = 1.0;
			FillColor = Color;
			// The fill uses the stroke colour at 0.4 opacity.
			FillOpacity = 0.4;
			XfdfPoints = xfdfSquiggly.Points;
			XfdfQuads = xfdfSquiggly.Quads;
			ContentQuads = XfdfQuads
				.Select(q => new AnnotationQuad(q.ToPointArray()
				.FromXfdfToContentPoints(PageSize, CanvasRect))).ToList();

			// Replaces the ContentQuads built just above with rotation-aware ones.
			UpdateRotation(false);
			ShowBorder = false;
		}

		public override void UpdateRotation(bool revertFirst = true)
		{
			base.UpdateRotation(revertFirst);
			// Each quad is converted on its own, keeping its points in order.
			ContentQuads = XfdfQuads.Select(q =>
			new AnnotationQuad(RotationEngine.RotateXfdfPointsToContentPoints(q.ToList(), CanvasRect).ToArray())).ToList();
		}

		public override void RevertRotation()
		{
			base.RevertRotation();
			// Without rotation, each quad is mapped with PageSize and CanvasRect only.
			ContentQuads = XfdfQuads
				.Select(q => new AnnotationQuad(q.ToPointArray()
				.FromXfdfToContentPoints(PageSize, CanvasRect))).ToList();
		}

		public override XElement GenerateXElement(int pageNumber)
		{
			XNamespace ns = "http://ns.adobe.com/xfdf/";

			var CanvasRotatedRect = RotationEngine.UnRotateRect(CanvasRect);
			// Holds the same XFDF rect as xfdfRect, parsed into numbers. Index 0 gives the left
			// edge and index 3 the top edge for apref.
			var rect = CanvasRotatedRect.ToXfdfDoubleArrayString(PageSize).ToDoubleArray();
			var xfdfRect = CanvasRotatedRect.ToXfdfDoubleArrayString(PageSize);
			var points = new List<AlnevanPoint>();
			// Quads are appended one after another, so coords lists the quads' points in quad
			// order.
			ContentQuads.ForEach(cq => points.AddRange(cq.ToPointArray()));
			var unrotatedXfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(points, CanvasRect);

			var element = new XElement(ns + "squiggly",
				new XAttribute("style", Style),
				new XAttribute("width", LineWidth),
				new XAttribute("color", Color.ColorToHexString()),
				new XAttribute("opacity", Opacity),
				new XAttribute("creationdate", CreationDate),
				new XAttribute("date", Date),
				new XAttribute("flags", Flags),
				new XAttribute("name", Name),
				new XAttribute("page", pageNumber - 1),
				new XAttribute("rect", xfdfRect),
				new XAttribute("coords", unrotatedXfdfPoints.ToCommaSeparatedString()),
				new XElement(ns + "apref",
					new XAttribute("blend-mode", "multiply"),
					new XAttribute("y", rect[3]),
					new XAttribute("x", rect[0]),
					new XAttribute("gennum", "0"),
					new XAttribute("objnum", "170")));

			// The rotation attribute is written only for a non-zero rotation.
			if (Rotation != 0)
			{
				element.Add(new XAttribute("rotation", Rotation));
			}
			return element;
		}
	}
}
