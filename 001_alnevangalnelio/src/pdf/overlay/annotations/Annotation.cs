/*
 * Wraps a parsed XFDF annotation record as an editable on-screen annotation, keeping its
 * page-space rectangle (XfdfRect) and its on-screen rectangle (CanvasRect) in step through the
 * shared PageRotationEngine. The constructor copies the record's fields, picks up color, fill and
 * fringe data according to the record's subtype, and then applies rotation. Moves and resizes all
 * go through UpdateRect. UpdateRect clamps the size, recomputes XfdfRect from the canvas, then
 * calls UpdateAnnotation, which marks the annotation dirty and invokes the visual refresh
 * callback. Subclasses override GenerateXElement to write the annotation back out as XFDF.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    public class Annotation
    {
        /// <summary>
        /// Lower bound for the width and height in UpdateRect; for example, a request of 4 by 30
        /// becomes 10 by 30.
        /// </summary>
        protected const double MinimumDimension = 10.0;
        /// <summary>
        /// Set to true by UpdateAnnotation after every rectangle change; nothing here clears it.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Annotation left location
        /// </summary>
        public double X => CanvasRect.X;

        /// <summary>
        /// Annotation top location
        /// </summary>
        public double Y => CanvasRect.Y;

        /// <summary>
        /// Annotation width
        /// </summary>
        public virtual double Width => CanvasRect.Width;

        /// <summary>
        /// Annotation height
        /// </summary>
        public virtual double Height => CanvasRect.Height;

        /// <summary>
        /// Annotation can show a border around it or not
        /// </summary>
        public bool ShowBorder { get; set; }

        /// <summary>
        /// XfdfRect is the rectangle in XFDF page terms, and UpdateRotation rebuilds the canvas
        /// rectangle from it. CanvasRect is the rotated on-screen rectangle that X, Y, Width and
        /// Height read. ContentRect has a zero origin and the canvas size.
        /// </summary>
        public AlnevanRect XfdfRect { get; set; }
        public AlnevanRect CanvasRect { get; set; }
        public AlnevanRect ContentRect { get; set; }

        /// <summary>
        /// Foreground Color (Observed by the XFDF specification)
        /// </summary>
        public AlnevanPdfColor Color { get; set; }

        /// <summary>
        /// Interior Color (Observed by XFDF Specification)
        /// </summary>
        public AlnevanPdfColor FillColor { get; set; }

        /// <summary>
        /// The unrotated fringe used by a shape
        /// </summary>
        public double[] XfdfFringe { get; } = new double[0];

        /// <summary>
        /// The rotated fringe used by a shape
        /// </summary>
        public double[] Fringe { get; set; } = new double[0];

        public double[] DashesArray { get; set; }
        public double Opacity { get; set; } = 1.0;
        public double FillOpacity { get; set; }

        /// <summary>
        /// Line width
        /// </summary>
        public double LineWidth { get; set; } = 1.0;

        /// <summary>
        /// Annotation options (CSV comma delimited format example: "locked,noview,invisible")
        /// </summary>
        public string Flags { get; set; } = string.Empty;

        public XfdfBase XfdfBase { get; }

        public AlnevanSize PageSize => RotationEngine.PageSize;

        public bool ResetGeometry { get; set; }
        public string PatternName { get; set; }
        public string Style { get; set; }

        public double Rotation { get; set; }
        public string CreationDate { get; }
        public string Date { get; }
        public string Name { get; }
        public int Page { get; set; }
        public PageRotationEngine RotationEngine { get; }
        public AlnevanRotation PageRotation => RotationEngine.PageRotation;
        public AlnevanRotation InternalPageRotation => RotationEngine.InternalPageRotation;
        /// <summary>
        /// The cast truncates the angle, so a Rotation of 45.7 is looked up as 45.
        /// </summary>
        public AlnevanRotation AnnotationRotation => RotationEngine.ConvertAngleToAlnevanRotation( (int) Rotation);

        public double ZoomLevel => RotationEngine.ZoomLevel;

        /// <summary>
        /// Called by RefreshAppearance with ResetGeometry; it may be left null.
        /// </summary>
        public Action<bool> RefreshVisualAction { get; set; }

        public double TextSize { get; set; }
        public bool IsCurrentUserDomainAdmin { get; set; }

        public Annotation(XfdfBase xfdfBase, PageRotationEngine rotationEngine)
        {
            Flags = xfdfBase.Flags;

            // An empty or missing flags string defaults to "print".
            if ( Flags == null || Flags == string.Empty)
            {
                Flags = "print";
            }
           
            RotationEngine = rotationEngine;

            XfdfBase = xfdfBase;
            XfdfRect = XfdfBase.XfdfRect;
            CreationDate = XfdfBase.Creationdate;
            Date = XfdfBase.Date;
            Name = XfdfBase.Name;
            Page = XfdfBase.Page;

            //Rotation can be stored on the annotation and on the page
            Rotation = XfdfBase.RotationAsDouble;

            // This unrotated canvas rectangle only sizes ContentRect on the next lines;
            // UpdateRotation at the end of the constructor replaces it.
            CanvasRect = RotationEngine.CanvasRectFromXfdfDoubles(XfdfBase.XfdfRectAsDoubles);

            Style = XfdfBase.Style;
            LineWidth = WidthOrDefault(XfdfBase.Width);
            ContentRect = new AlnevanRect(0, 0, Width, Height);

            // These checks are independent, so a record whose type derives from several of these
            // bases picks up each matching group.
            if (XfdfBase is XfdfColoredBase coloredBase)
            {
                Color = coloredBase.ColorAsColor;
                Opacity = coloredBase.OpacityAsDouble;
            }

            if (XfdfBase is XfdfShapeBase shapeBase)
            {
                FillColor = shapeBase.InteriorcolorAsColor;
                DashesArray = shapeBase.DashesAsDoubles;
                // Both fringe properties start as the same unrotated array; UpdateRotation then
                // replaces Fringe with a rotated copy, leaving XfdfFringe as the source.
                XfdfFringe = shapeBase.FringeAsDoubles;
                Fringe = shapeBase.FringeAsDoubles;
            }

            if (XfdfBase is XfdfFilledShapeBase filledShapeBase)
            {
                FillOpacity = filledShapeBase.FillopacityAsDouble;
                PatternName = filledShapeBase.Patternname;
            }
           
            // Nothing has been applied yet, so there is nothing to revert.
            UpdateRotation(false);

            // Set after UpdateRotation; subclasses that set it false do so after this constructor
            // returns.
            ShowBorder = true;
        }

        public virtual void RevertRotation()
        {
            // Only the fringe needs restoring; UpdateRotation rebuilds the rectangle from XfdfRect
            // anyway.
            Fringe = XfdfFringe;
        }

        public virtual void UpdateSize(AlnevanSize newSize)
        {
            UpdateRect(new AlnevanRect(X, Y, newSize.Width, newSize.Height));
        }

        /// <summary>
        /// XfdfRect is derived from the clamped canvas rectangle, so the page-space copy never
        /// stores a size below MinimumDimension.
        /// </summary>
        public virtual void UpdateRect(AlnevanRect newRect)
        {
            var width = newRect.Width < MinimumDimension ? MinimumDimension : newRect.Width;
            var height = newRect.Height < MinimumDimension ? MinimumDimension : newRect.Height;


            CanvasRect = new AlnevanRect( newRect.X, newRect.Y, width, height );
            XfdfRect = RotationEngine.XfdfRectFromCanvasRect(CanvasRect);

            ContentRect = new AlnevanRect(0, 0, width, height);
            UpdateAnnotation();
        }

        protected void UpdateAnnotation()
        {
            RefreshAppearance();
            IsDirty = true;
        }

        public virtual void UpdateLocation(AlnevanPoint point)
        {
            Trace.WriteLine($"Annotation Width: {Width}");
            UpdateRect(new AlnevanRect(point.X, point.Y, Width, Height));
        }

        /// <summary>
        /// Because the canvas rectangle is always rebuilt from XfdfRect, repeated calls do not
        /// compound the rotation of the rectangle. Reverting first does the same for the fringe.
        /// </summary>
        public virtual void UpdateRotation(bool revertFirst = true)
        {
            //Remove rotation we previously applied so we can apply new rotation
            if (revertFirst)
            {
                RevertRotation();
            }

            var rect = RotationEngine.CanvasRectFromXfdfDoubles(XfdfRect.ToDoubleArray());

            CanvasRect = RotationEngine.RotateRect(rect);

            ContentRect = new AlnevanRect(0, 0, Width, Height);

            if ( XfdfBase is XfdfShapeBase)
            {
                Fringe = RotationEngine.RotateFringe(XfdfFringe);
            }
        }

        /// <summary>
        /// "2.5" gives 2.5; a null, empty or blank value gives 1.0, and a parse result of -1.0 also
        /// falls back to 1.0.
        /// </summary>
        protected double WidthOrDefault(string width)
        {
            if (string.IsNullOrWhiteSpace(width))
            {
                return 1.0;
            }

            var result = width.ToDoubleOrNeg();

            if (result == -1.0)
            {
                return 1.0;
            }

            return result;
        }

        private static Dictionary<AnnotationColors, AlnevanPdfColor> _annotationColorsMap = new Dictionary<AnnotationColors, AlnevanPdfColor>
        {
            { AnnotationColors.Red, AlnevanPdfColors.Red},
            {AnnotationColors.Green, AlnevanPdfColors.Green},
            {AnnotationColors.Orange, AlnevanPdfColors.Orange},
            {AnnotationColors.Blue, AlnevanPdfColors.Blue},
            {AnnotationColors.Magenta, AlnevanPdfColors.Magenta},
            {AnnotationColors.Lime, AlnevanPdfColors.Lime},
            {AnnotationColors.Yellow, AlnevanPdfColors.Yellow},
            {AnnotationColors.Cyan, AlnevanPdfColors.Cyan},
            {AnnotationColors.Purple,AlnevanPdfColors.Purple},
            {AnnotationColors.Black, AlnevanPdfColors.Black},
            {AnnotationColors.White, AlnevanPdfColors.White},
            {AnnotationColors.Transparent, AlnevanPdfColors.Transparent}

        };

        /// <summary>
        /// A subclass that does not override this throws when serialized.
        /// </summary>
        public virtual XElement GenerateXElement(int pageNumber)
        {
            throw new NotImplementedException($"Implement GenerateXElement for {this.GetType().Name}");
        }

        public virtual void RefreshAppearance()
        {
            ResetGeometry = true;
            RefreshVisualAction?.Invoke(ResetGeometry);
        }

        public virtual bool IgnoreGroupStyleUpdate => false;
    }
}
