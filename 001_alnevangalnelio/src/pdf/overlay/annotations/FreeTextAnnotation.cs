/*
 * Models a free-text PDF annotation, optionally with a callout line, and round-trips it between
 * XFDF data and an editable on-page form. The constructor reads colours, font and size from the
 * XFDF default-appearance operator string and the CSS-like default style. It then places the
 * callout geometry on the canvas through the shared rotation engine. UpdateRotation,
 * RevertRotation and UpdateRect keep the callout points, inner rect and fringe in step with the
 * annotation's rect. GenerateXElement writes the current state back to XFDF and rewrites the
 * parsed appearance operations, so it must see the final Color and TextSize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.arrows;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.MarkupConverter;
using alnevan.galnelio.pdf.overlay.annotations.pdfOperations;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using alnevan.galnelio.utility;
using Newtonsoft.Json;
using Point = alnevan.galnelio.geometry.AlnevanPoint;
using PdfColor = alnevan.galnelio.pdf.color.AlnevanPdfColor;
using Rectangle = alnevan.galnelio.geometry.AlnevanRect;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    public class FreeTextAnnotation : Annotation
    {
        /// <summary>
        /// Parsed default-appearance operators; they are edited in place by GenerateXElement and
        /// then written back out as the defaultappearance text.
        /// </summary>
        private IList<PdfOperation> _operations;

        /// <summary>
        /// Callout vertices in unrotated XFDF page coordinates; they are rebuilt from
        /// CalloutContentPoints on export and on callout resize.
        /// </summary>
        private List<Point> _xfdfPoints;

        /// <summary>
        /// The font face to be appended to DA
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// The text color to be appended to DA
        /// </summary>
        public PdfColor TextColor { get; set; }

        public string IT { get; }

        public string DefaultAppearance { get; }

        public string DefaultStyle { get; }

        public string Text { get; set; }

        public string Callout { get; set; }

        public ArrowTypes HeadArrow { get; set; }

        public Rectangle XfdfInnerRect { get; set; }

        public Rectangle CanvasInnerRect { get; set; }

        public List<Point> CalloutContentPoints { get; set; } = new List<Point>();

        public List<Point> XfdfPoints
        {
            get
            {
                return _xfdfPoints;
            }
            set
            {
                _xfdfPoints = value;
            }
        }
        public Dictionary<string, PdfOperation> DefaultAppearanceOperations { get; private set; } = new Dictionary<string, PdfOperation>();

        public Hashtable StyleProperties { get; } = new Hashtable();


        public FreeTextAnnotation(XfdfFreetext xfdfFreetext, PageRotationEngine rotationEngine)
            : base(xfdfFreetext, rotationEngine)
        {
            IT = xfdfFreetext.IT;
            DefaultAppearance = xfdfFreetext.DefaultAppearance;
            DefaultStyle = xfdfFreetext.DefaultStyle;
            Callout = xfdfFreetext.Callout;

            // A missing flags value falls back to "print", the same default GenerateXElement uses
            // when writing.
            if (Flags == null || Flags == string.Empty)
                Flags = "print";

            if(!string.IsNullOrEmpty(Callout))
            {
                try
                {
                    // The inner rect is the outer rect shrunk by the fringe; if that calculation
                    // throws for any reason, the full rect is used so the callout still has a box.
                    XfdfInnerRect = RotationEngine.CreateFromRectAndFringe(XfdfRect, XfdfFringe);
                }
                catch
                {
                    XfdfInnerRect = XfdfRect;
                }
                XfdfPoints = Callout.FromCommaSeparatedVerticesToPoints();
            }

            ShowBorder = false;
            // FillColor takes the colour set by the base before Color is replaced from the
            // appearance string below, so the two can end up different.
            FillColor = Color;

            _operations = PdfOperationFactory.Parse(DefaultAppearance);

            // If both operators are present, the later "rg" check runs second and its colour is
            // the one kept in Color.
            if (_operations.FirstOrDefault(o => o.Operator == "RG") is PdfRgOperation strokeColorOperation)
            {
                Color = strokeColorOperation.Color;
            }

            if (_operations.FirstOrDefault(o => o.Operator == "rg") is PdfRgOperation fillColorOperation)
            {
                Color = fillColorOperation.Color;
            }


            if (!string.IsNullOrWhiteSpace(xfdfFreetext.DefaultStyle))
            {
                HtmlCssParser.JustProcessStyle(xfdfFreetext.DefaultStyle, StyleProperties); 
                try
                {
                    if (StyleProperties.ContainsKey("font-family"))
                    {
                        // The value is expected as "face size", e.g. "Helvetica 12pt" gives Font
                        // "Helvetica" and TextSize 12. A missing second token or an unparsable
                        // number lands in the catch below.
                        var fontFamilyParts = StyleProperties["font-family"].ToString().Split(new[] { ' ' });
                        Font = fontFamilyParts[0];
                        TextSize = double.Parse(fontFamilyParts[1].Replace("pt", ""));
                    }
                }
                catch 
                {
                    // Without a font-family entry neither branch runs, so Font stays unset rather
                    // than falling back to this default.
                    Font = "Helvetica";
                    TextSize = 11;
                }
                if (StyleProperties.ContainsKey("color"))
                    TextColor = StyleProperties["color"].ToString().ToColor();
            }



            if (!string.IsNullOrWhiteSpace(xfdfFreetext.Head))
            {
                HeadArrow = EnumHelper<ArrowTypes>.Parse(xfdfFreetext.Head, ArrowTypes.None);
            }


            Text = WebUtility.HtmlDecode(xfdfFreetext.Contents);
            // This passes false for revertFirst, unlike the default true used on later calls, and
            // it computes the rotated canvas inner rect and callout points for the first time.
            UpdateRotation(false);

            ShowBorder = false;

        }

        public override bool IgnoreGroupStyleUpdate => IsFirstRender;


        public double? OriginalTextSize { get; set; }

        public bool IsFirstRender { get; set; }

        public override void UpdateRotation(bool revertFirst = true)
        {
            base.UpdateRotation(revertFirst);
            if (!string.IsNullOrEmpty(Callout))
            {
                // The inner rect goes from XFDF doubles to a canvas rect and is then rotated, so
                // it lines up with the rotated CanvasRect.
                CanvasInnerRect = RotationEngine.RotateRect(RotationEngine.CanvasRectFromXfdfDoubles(XfdfInnerRect.ToDoubleArray()));
                CalloutContentPoints = RotationEngine.RotateXfdfPointsToContentPoints(XfdfPoints, CanvasRect);
            }
        }

        public override void RevertRotation()
        {
            base.RevertRotation();
            if(!string.IsNullOrEmpty(Callout))
            {
                CalloutContentPoints.Clear();
                foreach (var point in XfdfPoints)
                {
                    // The unrotated inner rect is recomputed on every loop pass with the same
                    // result. The loop also rebuilds the content points straight from the stored
                    // XFDF points, without any rotation.
                    var canvasInnerRect = RotationEngine.UnRotateRect(CanvasInnerRect);
                    XfdfInnerRect = canvasInnerRect.ToXfdfRect(PageSize);
                    CalloutContentPoints.Add(point.FromXfdfToContentPoint(PageSize, CanvasRect));
                }
            }
        }

        public override XElement GenerateXElement(int pageNumber)
        {
            XNamespace ns = "http://ns.adobe.com/xfdf/";

            // The exported rect is the current canvas rect with page rotation undone, converted to
            // XFDF page coordinates.
            var xfdfRect = RotationEngine.UnRotateRect(CanvasRect).ToXfdfRect(PageSize);
            var doubles = xfdfRect.ToDoubleArray();

            var coS = _operations.FirstOrDefault(o => o.Operator == "RG");
            // A transparent Color removes the stroke colour operator. Otherwise the operator is
            // updated or appended, so the exported appearance always matches Color.
            if(Color == AlnevanPdfColors.Transparent)
            {
                _operations.Remove(coS);
            } else if (coS == null)
            {
                coS = new PdfRgOperation("RG", Color);
                _operations.Add(coS);
            }
            else if (coS is PdfRgOperation strokeColorOperation)
            {
                strokeColorOperation.Color = Color;
            }

            var coN = _operations.FirstOrDefault(o => o.Operator == "rg");
            if (Color == AlnevanPdfColors.Transparent)
            {
                _operations.Remove(coN);
            }
            else if (coN == null)
            {
                coN = new PdfRgOperation("rg", Color);
                _operations.Add(coN);
            }
            else if (coN is PdfRgOperation fillColorOperation)
            {
                fillColorOperation.Color = Color;
            }

            // Only an existing Tf operator gets the new size; no Tf is added when the appearance
            // string had none.
            var fKO = _operations.FirstOrDefault(o => o.Operator == "Tf");
            if (fKO != null && fKO is PdfTfOperation fontOperation)
            {
                fontOperation.FontSize = TextSize;
            }


            var element = new XElement(ns + "freetext",
                    new XAttribute("TextColor", TextColor.ColorToHexString()),
                    new XAttribute("style", Style),
                    new XAttribute("opacity", Opacity),
                    new XAttribute("creationdate", CreationDate),
                    new XAttribute("date", Date),
                    new XAttribute("flags", Flags ?? "print"),
                    new XAttribute("name", Name),
                    new XAttribute("page", pageNumber - 1),
                    new XAttribute("rect", XfdfExtensions.ToDoubleArrayString(xfdfRect)),
                    new XElement(ns + "defaultstyle", $"font: {Font} {TextSize + RotationEngine.CorrectionZoomLevelDelta}pt;color: {TextColor.ColorToHexString()}"),
                    new XElement(ns + "defaultappearance", _operations?.ToString() ?? string.Empty),
                    new XElement(ns + "contents", Text.Replace("\t", String.Empty))
                );

            if (Rotation != 0)
            {
                // The rotation wee need to deduct because Rotation reads from XFDF as is reverted and properly UnRotating it requires the current rect
                element.Add(new XAttribute("rotation", Rotation));
            }

            if (FillColor != AlnevanPdfColors.Transparent)
            {
                element.Add(new XAttribute("color", FillColor.ColorToHexString()));
                // The colour attribute is written only for a non-transparent fill, and fillopacity
                // only when it is nonzero.
                if (FillOpacity != 0)
                {
                    element.Add(new XAttribute("fillopacity", FillOpacity));
                }
            }
            // A transparent Color is exported as a zero-width border.
            if (Color == AlnevanPdfColors.Transparent)
            {
                element.Add(new XAttribute("width", 0));
            } else element.Add(new XAttribute("width", LineWidth));

            if (CalloutContentPoints != null && CalloutContentPoints.Any())
            {
                // The edited content points are converted back to unrotated XFDF points, which
                // overwrites XfdfPoints before the callout string is written.
                XfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(CalloutContentPoints, CanvasRect);
                var tempFringe = RotationEngine.UnRotateFringe(Fringe);
                element.Add(new XAttribute("callout", XfdfPoints.ToCalloutString()));
                element.Add(new XAttribute("IT", "FreeTextCallout"));
                element.Add(new XAttribute("fringe", tempFringe.ToCommaSeparatedString()));
                element.Add(new XAttribute("head", HeadArrow.ToString()));
            }
            // The apref position uses the first and fourth values of the XFDF rect.
            element.Add(new XElement(ns + "apref",
                                new XAttribute("y", doubles[3]),
                                new XAttribute("x", doubles[0]),
                                new XAttribute("gennum", "0"),
                                new XAttribute("objnum", "170")));
            return element;
        }

        public override void UpdateRect(Rectangle newRect)
        {
            // If there is a callout we need to move the points as well
            if (!string.IsNullOrEmpty(Callout))
            {
                // The scale factors compare the new size with the current one. For example, a
                // width change from 100 to 150 gives scaleX 1.5, so a callout point at x 20 moves
                // to x 30.
                var scaleX = newRect.Width / Width;
                var scaleY = newRect.Height / Height;

                var cPoints = CalloutContentPoints.Select(p =>
                {
                    var m = AlnevanMatrix.Identity;
                    m.Scale(scaleX, scaleY);
                    return m.Transform(p);
                }).ToList();

                CalloutContentPoints = cPoints;

                var newFringe = new double[4];
                // Fringe entries 0 and 2 are horizontal and scale by scaleX, while entries 1 and 3
                // are vertical and scale by scaleY.
                newFringe[0] = Fringe[0] * scaleX;
                newFringe[2] = Fringe[2] * scaleX;
                newFringe[3] = Fringe[3] * scaleY;
                newFringe[1] = Fringe[1] * scaleY;
                Fringe = newFringe;
                CanvasRect = new Rectangle(newRect.X, newRect.Y, newRect.Width, newRect.Height);
                ContentRect = new Rectangle(0, 0, newRect.Width, newRect.Height);
                XfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints(CalloutContentPoints, CanvasRect);
            }

            // The base update runs for every annotation, with or without a callout, after the
            // callout geometry has been adjusted.
            base.UpdateRect(newRect);
        }
    }
}
