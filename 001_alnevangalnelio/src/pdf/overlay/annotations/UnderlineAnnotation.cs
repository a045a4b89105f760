/*
 * Turns an XFDF underline record into a canvas annotation and back into XML. The constructor
 * copies the record's points and quads and builds content-space quads from them. Rotation updates
 * and reverts regenerate ContentQuads from XfdfQuads, which are never modified here. Export
 * unrotates the canvas rectangle and flattens ContentQuads into unrotated XFDF points for the
 * coords attribute.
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
	public class UnderlineAnnotation : Annotation
	{
		private XfdfUnderline _xfdfUnderline;

		public string Coords { get; set; }

		public List<AlnevanPoint> XfdfPoints { get; set; } = new List<AlnevanPoint>();

		public List<AnnotationQuad> XfdfQuads { get; set; } = new List<AnnotationQuad>();

		/// <summary>
		/// Derived from XfdfQuads and rebuilt on every rotation update or revert. GenerateXElement
		/// exports these quads, not XfdfQuads.
		/// </summary>
		public List<AnnotationQuad> ContentQuads { get; set; } = new List<AnnotationQuad>();

		public UnderlineAnnotation(XfdfUnderline xfdfUnderline, PageRotationEngine rotationEngine)
			: base(xfdfUnderline, rotationEngine)
		{
			Coords = xfdfUnderline.Coords;
			Opacity = 1.0;
			// The fill colour matches the stroke colour and is drawn at 0.4 opacity; the stroke
			// opacity is 1.
			FillColor = Color;
			FillOpacity = 0.4;

			XfdfPoints = xfdfUnderline.Points;
			XfdfQuads = xfdfUnderline.Quads;

			ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(q.ToPointArray().FromXfdfToContentPoints(PageSize, CanvasRect))).ToList();

			// The override replaces the unrotated quads above with rotated ones built from the
			// same XfdfQuads.
			UpdateRotation(revertFirst: false);

			ShowBorder = false;
		}

		public override void UpdateRotation(bool revertFirst = true)
		{
			// The base call comes first so that the quad rebuild below uses the CanvasRect and
			// state it leaves.
			base.UpdateRotation(revertFirst);

			ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(RotationEngine.RotateXfdfPointsToContentPoints(q.ToList(), CanvasRect).ToArray())).ToList();
		}

		public override void RevertRotation()
		{
			base.RevertRotation();

			// This rebuild uses the plain XFDF-to-content conversion, without the rotation engine.
			ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(q.ToPointArray().FromXfdfToContentPoints(PageSize, CanvasRect))).ToList();
		}

		public override XElement GenerateXElement(int pageNumber)
		{
			XNamespace a = "http://ns.adobe.com/xfdf/";
			var unrotatedCanvasRect = RotationEngine.UnRotateRect(CanvasRect);
			var rect = unrotatedCanvasRect.ToXfdfDoubleArrayString(PageSize).ToDoubleArray();
			var unRotatedCanvasPoints = new List<AlnevanPoint>();
			// Each quad's points are appended in order, so the coords attribute lists the quads in
			// their list order.
			ContentQuads.ForEach(cq => unRotatedCanvasPoints.AddRange(cq.ToPointArray()));
			var xfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(unRotatedCanvasPoints, CanvasRect);

			// The page attribute is zero-based, so pageNumber 1 writes page="0". The apref x and y
			// are the first and fourth rect values.
			XElement xElement = new XElement(a + "underline", new XAttribute("style", Style),
				new XAttribute("width", LineWidth),
				new XAttribute("color", Color.ColorToHexString()),
				new XAttribute("opacity", Opacity),
				new XAttribute("creationdate", CreationDate), new XAttribute("date", Date),
				new XAttribute("flags", Flags), new XAttribute("name", Name), new XAttribute("page", pageNumber - 1),
				new XAttribute("rect", unrotatedCanvasRect.ToXfdfDoubleArrayString(PageSize)), new XAttribute("coords", xfdfPoints.ToCommaSeparatedString()),
				new XElement(a + "apref", new XAttribute("blend-mode", "multiply"), new XAttribute("y", rect[3]), new XAttribute("x", rect[0]),
				new XAttribute("gennum", 0), new XAttribute("objnum", 170)));

			// The rotation attribute is added only when Rotation is non-zero.
			if (Rotation != 0)
			{
				xElement.Add(new XAttribute("rotation", Rotation));
			}

			return xElement;
		}
	}
}
