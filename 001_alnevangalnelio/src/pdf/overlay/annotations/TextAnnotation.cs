/*
 * Wraps an XFDF text (sticky-note) record as a fixed-size icon on the canvas. UpdateRotation
 * rebuilds the canvas rectangle from the record's stored XFDF rectangle each time it runs. It
 * keeps only the rotated position and forces a square size. GenerateXElement unrotates that
 * rectangle and writes a text element whose popup shares the same rectangle.
 */
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using System;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.overlay.annotations
{
	public class TextAnnotation : Annotation
	{
		/// <summary>
		/// Side length, in canvas units, that UpdateRotation gives every note's CanvasRect.
		/// </summary>
		public const double StickyNoteDimension = 20;

		public string Text { get; set; }

		public string PopupDateString { get; set; }

		public string PopupRectString { get; set; }

		public AlnevanRect PopupXfdfRect { get; set; }

		public AlnevanRect PopupCanvasRect { get; set; }

		public AlnevanPoint XfdfTopLeftPoint { get; set; }

		public AlnevanPoint CanvasTopLeft { get; set; }


		public TextAnnotation(XfdfText xfdfText, PageRotationEngine rotationEngine)
			: base(xfdfText, rotationEngine)
		{
			Text = xfdfText.Contents;

			ShowBorder = false;
		}

		public override void UpdateRotation(bool revertFirst = true)
		{
			// This method starts from the record's rectangle rather than the current CanvasRect,
			// so repeated calls do not compound rotations.
			AlnevanRect unrotatedSelectionRect = RotationEngine.CanvasRectFromXfdfDoubles(XfdfBase.XfdfRectAsDoubles);
			AlnevanRect rotatedSelectionRect = RotationEngine.RotateRect(unrotatedSelectionRect);
			// Only the rotated position survives. For example, a rotated rect at (100, 50) sized
			// 60 by 30 becomes (100, 50, 20, 20).
			CanvasRect = new AlnevanRect(rotatedSelectionRect.X, rotatedSelectionRect.Y, StickyNoteDimension, StickyNoteDimension);
			// The content rect sits at the origin with the annotation's Width and Height.
			ContentRect = new AlnevanRect(0, 0, Width, Height);

			// The fringe is rotated only for shape-based records; otherwise Fringe keeps its
			// current value.
			if (XfdfBase is XfdfShapeBase)
			{
				Fringe = RotationEngine.RotateFringe(XfdfFringe);
			}
		}

		public override XElement GenerateXElement(int pageNumber)
		{
			XNamespace a = "http://ns.adobe.com/xfdf/";
			var unrotatedCanvasRect = RotationEngine.UnRotateRect(CanvasRect);
			var xfdfRect = unrotatedCanvasRect.ToXfdfRect(PageSize);

			// The popup gets the same rect and page as the note. The page is written zero-based as
			// pageNumber minus one.
			XElement xElement = new XElement(a + "text", new XAttribute("color", Color.ColorToHexString()), new XAttribute("opacity", Opacity),
				new XAttribute("creationdate", CreationDate), new XAttribute("date", Date),
				new XAttribute("flags", Flags), new XAttribute("icon", "Comment"), new XAttribute("name", Name), new XAttribute("page", pageNumber - 1), new XAttribute("rect", xfdfRect.ToDoubleArrayString()),
				new XElement(a + "popup", new XAttribute("date", Date), new XAttribute("page", pageNumber - 1), new XAttribute("rect", xfdfRect.ToDoubleArrayString())), new XElement(a + "contents", Text.Replace("\t", string.Empty)),
				new XElement(a + "apref", new XAttribute("y", xfdfRect.Y), new XAttribute("x", xfdfRect.X), new XAttribute("gennum", 0), new XAttribute("objnum", 170)));

			if (Rotation != 0)
			{
				xElement.Add(new XAttribute("rotation", Rotation));
			}

			return xElement;
		}
	}
}
