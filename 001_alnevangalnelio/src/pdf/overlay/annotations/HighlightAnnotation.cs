/*
 * Models a text-highlight annotation whose area is a list of quads, each made of four points. The
 * quads are kept both in XFDF page coordinates and as canvas content points that follow page
 * rotation. On load, older annotations and those without a readable creation date are locked.
 * Resizing collapses the area into a single quad that matches the new rect. Export converts the
 * content quads back into unrotated XFDF coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.overlay.annotations;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using Point = alnevan.galnelio.geometry.AlnevanPoint;
using Rectangle = alnevan.galnelio.geometry.AlnevanRect;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    public class HighlightAnnotation : Annotation
    {
        /// <summary>
        /// This is a cutoff creation time, stored as UTC. Highlights created before it, or whose
        /// date cannot be parsed, get the Locked flag in the constructor.
        /// </summary>
        private static DateTime EditingHighlightAreaAdded = new DateTime(2024, 1, 25).ToUniversalTime();

        public string Coords { get; set; }

        public List<Point> XfdfPoints { get; set; } = new List<Point>();

        public List<AnnotationQuad> XfdfQuads { get; set; } = new List<AnnotationQuad>();

        public List<AnnotationQuad> ContentQuads { get; set; } = new List<AnnotationQuad>();

        public HighlightAnnotation(XfdfHighlight xfdfHighlight, PageRotationEngine rotationEngine)
            : base(xfdfHighlight, rotationEngine)
        {
            var value = CreationDate.ParseXfDfDateTimeString();
            if(value == null || value < EditingHighlightAreaAdded)
            {
                // The flag is added only if absent, so Locked is never duplicated in the flags
                // string.
                if (!Flags.ContainsAnnotationFlag(AnnotationFlags.Locked))
                    Flags = Flags.AddAnnotationFlag(AnnotationFlags.Locked);
            }
            Coords = xfdfHighlight.Coords;
            // A highlight is painted as a fill, so the fill colour and fill opacity mirror the
            // stroke colour and opacity.
            FillColor = Color;
            FillOpacity = Opacity;
            XfdfPoints = xfdfHighlight.Points;
            XfdfQuads = xfdfHighlight.Quads;
            // These unrotated content quads are replaced straight away by the rotated ones that
            // UpdateRotation computes on the next line.
            ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(q.ToPointArray().FromXfdfToContentPoints(PageSize, CanvasRect))).ToList();

            UpdateRotation(false);

            ShowBorder = false;
        }

        /// <summary>
        /// Update the rect of the annotation.
        /// </summary>
        /// <param name="newRect"></param>
        public override void UpdateRect(Rectangle newRect)
        {
            // Each side is clamped to at least 10. For example, a 4 x 30 rect becomes 10 x 30 and
            // keeps its origin.
            double width = newRect.Width < 10 ? 10 : newRect.Width;
            double height = newRect.Height < 10 ? 10 : newRect.Height;
            var size = new Rectangle(newRect.X, newRect.Y, width, height);

            CanvasRect = size;
            XfdfRect = RotationEngine.XfdfRectFromCanvasRect(CanvasRect);
            ContentRect = new Rectangle(0, 0, width, height);

            // The coordinates are rebuilt from the rect alone, so any multi-quad shape is replaced
            // by one quad covering the rect.
            Coords = new AnnotationQuad(XfdfRect).ToString();

            XfdfPoints = XfdfExtensions.FromCommaSeparatedVerticesToPoints(Coords);
            var quads = new List<AnnotationQuad>();

            // Quads are built only when the point count is a nonzero multiple of four; otherwise
            // the quad lists end up empty.
            if (XfdfPoints.Any() && XfdfPoints.Count % 4 == 0)
            {
                for (int i = 0; i < XfdfPoints.Count; i += 4)
                {
                    quads.Add(new AnnotationQuad(XfdfPoints[i], XfdfPoints[i + 1], XfdfPoints[i + 2], XfdfPoints[i + 3]));
                }
            }

            XfdfQuads = quads;
            ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(q.ToPointArray().FromXfdfToContentPoints(PageSize, CanvasRect))).ToList();


            UpdateAnnotation();
        }

        public override void UpdateRotation(bool revertFirst = true)
        {
            base.UpdateRotation(revertFirst);
            // Each quad's four points are rotated together into content coordinates relative to
            // the current CanvasRect.
            ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(RotationEngine.RotateXfdfPointsToContentPoints(q.ToList(), CanvasRect).ToArray())).ToList();
        }

        public override void RevertRotation()
        {
            base.RevertRotation();
            // Without rotation, the content quads come from a direct XFDF-to-content conversion.
            ContentQuads = XfdfQuads.Select(q => new AnnotationQuad(q.ToPointArray().FromXfdfToContentPoints(PageSize, CanvasRect))).ToList();
        }

        public override XElement GenerateXElement(int pageNumber)
        {
            XNamespace ns = "http://ns.adobe.com/xfdf/";


            var unrotatedCanvasRect = RotationEngine.UnRotateRect(CanvasRect);
            var xfdfRectString = unrotatedCanvasRect.ToXfdfDoubleArrayString(PageSize);

            var doublesRealXfdfRect = xfdfRectString.ToDoubleArray();

            var cqpoints = new List<Point>();

            // All quad points are flattened in order, four per quad, so the coords attribute keeps
            // the quad grouping.
            ContentQuads.ForEach(cq =>
            {
                cqpoints.AddRange(cq.ToPointArray());
            });

            var realXfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(cqpoints, CanvasRect);


            var element = new XElement(ns + "highlight",
                    new XAttribute("style", Style),
                    new XAttribute("width", LineWidth),
                    new XAttribute("color", Color.ColorToHexString()),
                    new XAttribute("opacity", FillOpacity),
                    new XAttribute("creationdate", CreationDate),
                    new XAttribute("date", Date),
                    new XAttribute("flags", Flags ?? "print"),
                    new XAttribute("name", Name),
                    new XAttribute("page", pageNumber - 1),
                    new XAttribute("rect", xfdfRectString),
                    new XAttribute("coords", realXfdfPoints.ToCommaSeparatedString()),
                    new XElement(ns + "apref",
                                new XAttribute("blend-mode", "multiply"),
                                new XAttribute("y", doublesRealXfdfRect[3]),
                                new XAttribute("x", doublesRealXfdfRect[0]),
                                new XAttribute("gennum", "0"),
                                new XAttribute("objnum", "170")));


            // The rotation attribute is written only when nonzero, just as in the free-text
            // export.
            if (Rotation != 0)
            {
                // The rotation wee need to deduct because Rotation reads from XFDF as is reverted and properly UnRotating it requires the current rect
                element.Add(new XAttribute("rotation", Rotation));
            }

            return element;
        }
    }
}
