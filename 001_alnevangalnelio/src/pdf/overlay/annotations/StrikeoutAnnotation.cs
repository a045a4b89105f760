/*
 * Turns an XFDF strikeout record into an on-canvas annotation and writes it back out. The
 * constructor copies the record's points and quads, then derives content-space quads from them.
 * UpdateRotation and RevertRotation rebuild ContentQuads from the unchanged XfdfQuads, so
 * XfdfQuads stays the source and ContentQuads is a view of it. GenerateXElement reverses the path:
 * it unrotates the canvas rectangle and the content points before writing a strikeout element.
 */
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.overlay.annotations
{
	public class StrikeoutAnnotation : Annotation
	{
		private XfdfStrikeout _xfdfStrikeout;

		public string Coords { get; set; }

		public List<AlnevanPoint> XfdfPoints { get; set; } = new List<AlnevanPoint>();

		public List<AnnotationQuad> XfdfQuads { get; set; } = new List<AnnotationQuad>();

		/// <summary>
		/// Rebuilt from XfdfQuads whenever rotation is updated or reverted, and read by
		/// GenerateXElement instead of XfdfQuads when writing coords.
		/// </summary>
		public List<AnnotationQuad> ContentQuads { get; set; } = new List<AnnotationQuad>();

		public StrikeoutAnnotation(XfdfStrikeout xfdfStrikeout, PageRotationEngine rotationEngine)
			: base(xfdfStrikeout, rotationEngine)
		{
			Coords = xfdfStrikeout.Coords;
			Opacity = 1.0;
			// The fill uses the same colour as the stroke, at 0.4 opacity, while the stroke itself
			// is fully opaque.
			FillColor = Color;
			FillOpacity = 0.4;

			XfdfPoints = xfdfStrikeout.Points;
			XfdfQuads = xfdfStrikeout.Quads;

			ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(q.ToPointArray().FromXfdfToContentPoints(PageSize, CanvasRect))).ToList();

			// The override rebuilds ContentQuads through the rotation engine, replacing the
			// unrotated list built just above.
			UpdateRotation(revertFirst: false);

			ShowBorder = false;
		}

		public override void UpdateRotation(bool revertFirst = true)
		{
			// The base runs first, so the quads below read whatever CanvasRect and rotation state
			// it leaves.
			base.UpdateRotation(revertFirst);

			ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(RotationEngine.RotateXfdfPointsToContentPoints(q.ToList(), CanvasRect).ToArray())).ToList();
		}

		public override void RevertRotation()
		{
			base.RevertRotation();

			ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(q.ToPointArray().FromXfdfToContentPoints(PageSize, CanvasRect))).ToList();
		}

		public override XElement GenerateXElement(int pageNumber)
		{
			XNamespace a = "http://ns.adobe.com/xfdf/";
			var unrotatedCanvasRect = RotationEngine.UnRotateRect(CanvasRect);
			var rect = unrotatedCanvasRect.ToXfdfDoubleArrayString(PageSize).ToDoubleArray();
			var unRotatedCanvasPoints = new List<AlnevanPoint>();
			// Points are appended quad by quad, so the coords attribute keeps the quads in list
			// order.
			ContentQuads.ForEach(cq => unRotatedCanvasPoints.AddRange(cq.ToPointArray()));
			var xfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(unRotatedCanvasPoints, CanvasRect);
			// The page attribute is pageNumber minus one, so a caller passing 3 writes page="2".
			// The apref x and y come from the first and fourth values of the XFDF rect.
			XElement xElement = new XElement(a + "strikeout", new XAttribute("style", Style), 
				new XAttribute("width", LineWidth), 
				new XAttribute("color", Color.ColorToHexString()), 
				new XAttribute("opacity", Opacity), 
				new XAttribute("creationdate", CreationDate), new XAttribute("date", Date),
				new XAttribute("flags", Flags), new XAttribute("name", Name), new XAttribute("page", pageNumber - 1), 
				new XAttribute("rect", unrotatedCanvasRect.ToXfdfDoubleArrayString(PageSize)), new XAttribute("coords", xfdfPoints.ToCommaSeparatedString()),
				new XElement(a + "apref", new XAttribute("blend-mode", "multiply"), new XAttribute("y", rect[3]), new XAttribute("x", rect[0]), 
				new XAttribute("gennum", 0), new XAttribute("objnum", 170)));

			// The rotation attribute is written only for a non-zero rotation, so an unrotated
			// annotation carries none.
			if (Rotation != 0)
			{
				xElement.Add(new XAttribute("rotation", Rotation));
			}

			return xElement;
		}
	}
}
