using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.text;
using alnevan.galnelio.pdf.xelement;

namespace alnevan.galnelio.pdf.overlay.annotations.rotation
{
    /// <summary>
    /// Computes and tracks oritentation cirumstances for AlnevanPage instances
    /// </summary>
    public class PageRotationEngine
    {
        /// <summary>
        /// Gets the page rotation for the bound Page (AlnevanPage) object.
        /// </summary>
        public AlnevanRotation PageRotation { get { return _rotatablePage.PageRotation; } }

        /// <summary>
        /// Gets the internal rotation of the bound Page control as a AlnevanRotation defined value.
        /// </summary>
        public AlnevanRotation InternalPageRotation { get { return _rotatablePage.InternalPageRotation; } }

        /// <summary>
        /// Gets the page rotation of the bound Page control as an integer angle.
        /// </summary>
        public int PageRotationAngle { get { return ConvertAlnevanRotationToAngle(PageRotation); } }

        /// <summary>
        /// Gets the internal rotation of the bound Page control as an integer angle.
        /// </summary>
        public int InternalPageRotationAngle { get { return ConvertAlnevanRotationToAngle(InternalPageRotation); } }

        /// <summary>
        /// Gets the CorrectionRotationAngle defined value as a AlnevanRotation value.
        /// </summary>
        public AlnevanRotation CorrectionRotation { get { return ConvertAngleToAlnevanRotation(CorrectionRotationAngle); } }

        /// <summary>
        /// The un-corrected cumulative rotation of the page engine along with PageRotation and InternalPageRotation.
        /// </summary>
        public int AggregateRotationAngle { get { return getAggregateRotationAngle(); } }

        /// <summary>
        /// The PDFDocumentData object for this rotation engine
        /// </summary>
        public PdfDocumentData DocumentData { get; set; }

        /// <summary>
        /// Gets the zoomlevel of the bound Page object
        /// </summary>
        public double ZoomLevel { get { return _rotatablePage.ZoomLevel; } }

        /// <summary>
        /// Gets the unscaled page size of the page control.
        /// </summary>
        public AlnevanSize PageSize { get { return adjustSizeForInternalRotation(_rotatablePage.FullSizePageSize); } }

        /// <summary>
        /// Gets the scaled page size of the page control.
        /// </summary>
        public AlnevanSize CurrentPageSize { get { return PageSize.Scale(ZoomLevel); } }
        /// <summary>
        /// Every size, rotation and zoom getter reads through this page on each call, so results
        /// follow the page's current state rather than a snapshot.
        /// </summary>
        private IRotatablePage _rotatablePage;

        /// <summary>
        /// The number of degrees to correct the PageRotation by.
        /// </summary>
        public int CorrectionRotationAngle { get; set; }

        /// <summary>
        /// The amount which the current annotation zoom level has changed from the document zoom level
        /// </summary>
        public double CorrectionZoomLevelDelta { get { return (CorrectionZoomLevel - 1) * 1.3; } }

        /// <summary>
        /// The un-corrected relative zoom level of the page engine. This is the amount that the page zoom level is divided
        /// by when rendering the annotation.
        /// </summary>
        public double CorrectionZoomLevel { get; set; } = 1.0;

        /// <summary>
        /// Default CTOR for PageRotationEngine
        /// </summary>
        /// <param name="pageControl">Valid AlnevanPage control instance to control</param>
        public PageRotationEngine(IRotatablePage pageControl)
        {
            this._rotatablePage = pageControl;
        }

        /// <summary>
        /// Turns a page height and width into a AlnevanSize
        /// </summary>
        /// <param name="inputSize">Unprovesses page size to be translated into rotated AlnevanSize</param>
        /// <returns>Size after being (internally) rotated</returns>
        private AlnevanSize adjustSizeForInternalRotation(AlnevanSize inputSize)
        {
            // Quarter turns swap width and height, so a 600 by 800 page reads as 800 by 600 at 90
            // or 270; half turns and unknown values keep the input size.
            switch (InternalPageRotation)
            {
                case AlnevanRotation.Rotate0:
                    return inputSize;

                case AlnevanRotation.Rotate90:
                    return new AlnevanSize(inputSize.Height, inputSize.Width);

                case AlnevanRotation.Rotate180:
                    return inputSize;

                case AlnevanRotation.Rotate270:
                    return new AlnevanSize(inputSize.Height, inputSize.Width);
            }

            return inputSize;
        }

        /// <summary>
        /// Takes an annotation point from the coordinate system of the XFDF database and applies the page rotation
        /// to place it in the coordinate system that AlnevanPage or AlnevanList expects it in.
        /// </summary>
        /// <param name="point">The point to transform.</param>
        /// <param name="canvasRect">If 0,0, returns the point as is. Otherwise, also transforms the point across the canvasRect</param>
        public AlnevanPoint RotateXfdfPointToContentPoint(AlnevanPoint point, AlnevanRect canvasRect)
        {
            // The page matrix is rebuilt from the current offsets, rotations and correction on
            // every call, so nothing here is cached.
            var matrix = GetPageMatrix();
            var canvasPoint = point.FromXfdfToCanvasPoint(PageSize);
            return matrix.Transform(canvasPoint).FromCanvasToContentPoint(canvasRect);
        }

        /// <summary>
        /// Takes an annotation point from the coordinate system of the XFDF database and applies the page rotation
        /// to place it in the coordinate system that AlnevanPage or AlnevanList expects it in.
        /// </summary>
        /// <param name="xfdfPoints">The points to transform.</param>
        /// <param name="canvasRect">If 0,0, returns the point as is. Otherwise, also transforms the point across the canvasRect</param>
        public List<AlnevanPoint> RotateXfdfPointsToContentPoints(List<AlnevanPoint> xfdfPoints, AlnevanRect canvasRect)
        {
            var matrix = GetPageMatrix();
            var transformedPoints = xfdfPoints.Select(p => p.FromXfdfToCanvasPoint(PageSize)).ToArray();
            // The array is transformed in place, which is why the flipped points are copied to an
            // array first.
            matrix.Transform(transformedPoints);
            return transformedPoints.Select(p => p.FromCanvasToContentPoint(canvasRect)).ToList();
        }

        /// <summary>
        /// Takes an annotation point from the coordinate system of the XFDF database and applies the reverse page rotation
        /// to place it in the coordinate system that AlnevanPage or AlnevanList expects it in.
        /// </summary>
        /// <param name="xfdfPoints">The points to transform.</param>
        /// <param name="canvasRect">If 0,0, returns the point as is. Otherwise, also transforms the point across the canvasRect</param>
        public List<AlnevanPoint> UnrotateXfdfPointsToContentPoints(List<AlnevanPoint> xfdfPoints, AlnevanRect canvasRect)
        {
            var matrix = GetPageMatrix();
            // Inverting the matrix before the transform applies the reverse page rotation while
            // keeping the same XFDF to canvas flip.
            matrix.Invert();
            var transformedPoints = xfdfPoints.Select(p => p.FromXfdfToCanvasPoint(PageSize)).ToArray();
            matrix.Transform(transformedPoints);
            return transformedPoints.Select(p => p.FromCanvasToContentPoint(canvasRect)).ToList();
        }

        /// <summary>
        /// Takes an annotation point from the coordinate system of the XFDF database and applies the reverse page rotation
        /// to place it in the coordinate system that AlnevanPage or AlnevanList expects it in. Then converts to a content point
        /// </summary>
        /// <param name="point">The point to transform.</param>
        /// <param name="canvasRect">If 0,0, returns the point as is. Otherwise, also transforms the point across the canvasRect</param>
        public AlnevanPoint UnrotateXfdfPointToContentPoint(AlnevanPoint point, AlnevanRect canvasRect)
        {
            var matrix = GetPageMatrix();
            matrix.Invert();
            var canvasPoint = point.FromXfdfToCanvasPoint(PageSize);
            return matrix.Transform(canvasPoint).FromCanvasToContentPoint(canvasRect);
        }

        /// <summary>
        /// Applies the page rotation transform to the XfdfPoint and then transforms it into canvas space.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public AlnevanPoint RotateXfdfPointToCanvasPoint(AlnevanPoint point)
        {
            var matrix = GetPageMatrix();
            var canvasPoint = point.FromXfdfToCanvasPoint(PageSize);
            return matrix.Transform(canvasPoint);
        }

        /// <summary>
        /// Applies the page rotation transform to the XfdfPoints and then transforms them from XFDF space into canvas space.
        /// </summary>
        /// <param name="xfdfPoints"></param>
        /// <returns></returns>
        public List<AlnevanPoint> RotateXfdfPointsToCanvasPoints(List<AlnevanPoint> xfdfPoints)
        {
            var matrix = GetPageMatrix();
            var transformedPoints = xfdfPoints.Select(p => p.FromXfdfToCanvasPoint(PageSize)).ToArray();
            matrix.Transform(transformedPoints);
            return transformedPoints.ToList();
        }

        /// <summary>
        /// Converts the xfdfPoints list to canvas space and undoes the page rotation transform.
        /// </summary>
        /// <param name="xfdfPoints"></param>
        /// <returns></returns>
        public List<AlnevanPoint> UnrotateXfdfPointsToCanvasPoints(List<AlnevanPoint> xfdfPoints)
        {
            var matrix = GetPageMatrix();
            matrix.Invert();
            var transformedPoints = xfdfPoints.Select(p => p.FromXfdfToCanvasPoint(PageSize)).ToArray();
            matrix.Transform(transformedPoints);
            return transformedPoints.ToList();
        }

        /// <summary>
        /// Convert a point in canvas space (upper-left 0,0 coordinate system) to XFDF space (lower-left 0,0 coordinate system)
        /// </summary>
        public List<AlnevanPoint> ConvertContentPointsToUnrotatedXfdfPoints(List<AlnevanPoint> contentPoints, AlnevanRect canvasRect)
        {
            // The inverse matrix is rebuilt for each point; the result is the same for every point
            // as long as the page state does not change.
            return contentPoints.Select(p => {
                // Content points are relative to the canvas rect, so its origin is added back
                // before leaving rotated space.
                var canvasPoint = new AlnevanPoint(p.X + canvasRect.X, p.Y + canvasRect.Y);
                return GetInversePageMatrix().Transform(canvasPoint).ToXfdfPoint(PageSize);
            }).ToList();
        }

        /// <summary>
        /// Convert a point in canvas space (upper-left 0,0 coordinate system) to XFDF space (lower-left 0,0 coordinate system)
        /// </summary>
        public AlnevanPoint ConvertContentPointToUnrotatedXfdfPoint(AlnevanPoint contentPoint, AlnevanRect canvasRect)
        {
            var canvasPoint = new AlnevanPoint(contentPoint.X + canvasRect.X, contentPoint.Y + canvasRect.Y);
            return GetInversePageMatrix().Transform(canvasPoint).ToXfdfPoint(PageSize);
        }

        /// <summary>
        /// This function is for when you've drawn a new annotation on the page - it will go from canvas at 1.0 zoom level points to XFDF points.
        /// It will also account for zoomlevel since drawing a new annotation will always be zoom = 1.
        /// </summary>
        /// <returns></returns>
        public List<AlnevanPoint> ConvertNewAnnotationPointsToUnrotatedXfdfPoints(List<AlnevanPoint> canvasPoints)
        {
            var matrix = GetInversePageMatrix();
            // Points drawn on screen are divided by the zoom first; at zoom 2, a point at (200,
            // 100) becomes (100, 50) before un-rotating.
            var transformablePoints = canvasPoints.UnScale(ZoomLevel).ToArray();
            matrix.Transform(transformablePoints);
            // Flips Y to bottom-left origin; on an 800-high page a canvas Y of 50 becomes 750.
            return transformablePoints.Select(point => new AlnevanPoint(point.X, PageSize.Height - point.Y)).ToList();
        }

        /// <summary>
        /// This function is for when you've drawn a new annotation on the page - it will go from canvas at 1.0 zoom level points to XFDF points.
        /// It will also account for zoomlevel since drawing a new annotation will always be zoom = 1.
        /// </summary>
        /// <returns></returns>
        public AlnevanPoint ConvertNewAnnotationPointToUnrotatedXfdfPoint(AlnevanPoint canvasPoint)
        {
            var matrix = GetInversePageMatrix();
            var unscaledPoint = canvasPoint.UnScale(ZoomLevel);
            unscaledPoint = matrix.Transform(unscaledPoint);
            return new AlnevanPoint(unscaledPoint.X, PageSize.Height - unscaledPoint.Y);
        }

        /// <summary>
        /// This function is fpr when you've drawn a new annotation on the page - it will take a rect from canvas (upper-left 0,0) space, unscale it such that
        /// it's at zoom 1.0 and put it into a form that is in XFDF space (lower left 0,0) space.
        /// </summary>
        /// <returns></returns>
        public AlnevanRect ConvertNewAnnotationRectToUnrotatedXfdf(AlnevanRect rect)
        {
            // Unscale, then unrotate, then flip: flipping is done against the unrotated page size,
            // so it must come last.
            var unscaledRect = rect.UnScale(ZoomLevel);
            return UnRotateRect(unscaledRect).ToXfdfRect(PageSize);
        }

        /// <summary>
        /// Returns an input rect with page-rotation applied. If the page is not rotated, it returns the input rect.
        /// </summary>
        /// <param name="rect">Input rect in XFDF space</param>
        /// <returns>Transformed rect</returns>
        public AlnevanRect RotateRect(AlnevanRect rect)
        {
            var matrix = GetPageMatrix();
            return AlnevanRect.Transform(rect, matrix);
        }

        /// <summary>
        /// Returns an input rect with reversed page-rotation applied. If the page is not rotated, it returns the input rect.
        /// </summary>
        /// <param name="rect">Rect to reverse-transform</param>
        /// <returns>Reverse-transformed rect</returns>
        public AlnevanRect UnRotateRect(AlnevanRect rect)
        {
            var matrix = GetInversePageMatrix();
            return AlnevanRect.Transform(rect, matrix);
        }

        /// <summary>
        /// Change Vector from XFDF space (before Page Rotation) to canvasRect space (after page rotation)
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public AlnevanVector ApplyPageRotation(AlnevanVector vector)
        {
            return GetPageMatrix().Transform(vector);
        }

        /// <summary>
        /// Remove effect of Page Rotation on Vector going from Canvas space (after Page Rotation) to XFDF space (before Page Rotation)
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public AlnevanVector RemovePageRotation(AlnevanVector vector)
        {
            return GetInversePageMatrix().Transform(vector);
        }

        /// <summary>
        /// Apply Page Rotation to a point in XFDF space (before Page Rotation) to a point in Canvas space (after Page Rotation)
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public AlnevanPoint ApplyPageRotation(AlnevanPoint point)
        {
            return GetPageMatrix().Transform(point);
        }

        /// <summary>
        /// Transform a point to document space (before page rotation) from Canvas space (after Page Rotation)
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public AlnevanPoint RemovePageRotation(AlnevanPoint point)
        {
            return GetInversePageMatrix().Transform(point);
        }

        /// <summary>
        /// Apply Page Rotation to points in document space (before page rotation) to points in Canvas space (after Page Rotation)
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public AlnevanPoint[] ApplyPageRotation(AlnevanPoint[] points)
        {
            // The caller's array is changed in place and the same instance is returned.
            GetPageMatrix().Transform(points);
            return points;
        }

        /// <summary>
        /// Transform points to document space (before page rotation) from Canvas space (after Page Rotation)
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public AlnevanPoint[] RemovePageRotation(AlnevanPoint[] points)
        {
            GetInversePageMatrix().Transform(points);
            return points;
        }

        /// <summary>
        /// Apply Page Rotation to points in XFDF space (before Page Rotation) to points in Canvas space (after Page Rotation)
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public List<AlnevanPoint> ApplyPageRotation(List<AlnevanPoint> points)
        {
            // A copy is made with ToArray, so the caller's list is left unchanged.
            return ApplyPageRotation(points.ToArray()).ToList();
        }

        /// <summary>
        /// Remove Page Rotation from points in Canvas space (after Page Rotation) to points in XFDF space (before Page Rotation)
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public List<AlnevanPoint> RemovePageRotation(List<AlnevanPoint> points)
        {
            return RemovePageRotation(points.ToArray()).ToList();
        }


        /// <summary>
        /// Rotates the fringe of a bounding rect to match the document data object
        /// </summary>
        /// <returns>An array of 4 fringe points in the correct order regardless of page rotation</returns>
        public double[] RotateFringe(double[] fringe)
        {
            // Any fringe that is not exactly left, top, right, bottom is passed through untouched.
            if (fringe.Length != 4)
                return fringe;

            // Correction rotation is not included here, only internal plus page rotation; a sum
            // such as 270 + 180 = 450 is wrapped to 90.
            var angle = ConvertAlnevanRotationToAngle(InternalPageRotation) + ConvertAlnevanRotationToAngle(PageRotation);
            var rotation = ConvertAngleToAlnevanRotation(angle);
            var leftFringe = fringe[0];
            var topFringe = fringe[1];
            var rightFringe = fringe[2];
            var bottomFringe = fringe[3];
            switch (rotation)
            {
                case AlnevanRotation.Rotate0:
                    return fringe;

                // At 90 each side takes its neighbour: the new left is the old top, and so on
                // round the rect.
                case AlnevanRotation.Rotate90:
                    return new double[]
                    {
                        topFringe,
                        rightFringe,
                        bottomFringe,
                        leftFringe
                    };

                case AlnevanRotation.Rotate180:
                    return new double[]
                    {
                        rightFringe,
                        bottomFringe,
                        leftFringe,
                        topFringe
                    };

                case AlnevanRotation.Rotate270:
                    return new double[]
                    {
                        bottomFringe,
                        leftFringe,
                        topFringe,
                        rightFringe
                    };

                default:
                    return fringe;
            }
        }

        /// <summary>
        /// Undoes the fringe of a bounding rect to the document base coordinate state
        /// </summary>
        /// <returns>An array of 4 fringe points in the correct order regardless of page rotation</returns>
        public double[] UnRotateFringe(double[] fringe)
        {
            if (fringe.Length != 4)
                return fringe;

            var angle = ConvertAlnevanRotationToAngle(InternalPageRotation) + ConvertAlnevanRotationToAngle(PageRotation);
            var rotation = ConvertAngleToAlnevanRotation(angle);
            var leftFringe = fringe[0];
            var topFringe = fringe[1];
            var rightFringe = fringe[2];
            var bottomFringe = fringe[3];
            switch (rotation)
            {
                case AlnevanRotation.Rotate0:
                    return fringe;

                // This is the reverse of the 90 case in RotateFringe, so the two calls round-trip
                // each other.
                case AlnevanRotation.Rotate90:
                    return new double[]
                    {
                        bottomFringe,
                        leftFringe,
                        topFringe,
                        rightFringe
                    };

                // A half turn swaps opposite sides, so the rotate and unrotate orders are the
                // same.
                case AlnevanRotation.Rotate180:
                    return new double[]
                    {
                        rightFringe,
                        bottomFringe,
                        leftFringe,
                        topFringe
                    };

                case AlnevanRotation.Rotate270:
                    return new double[]
                    {
                        topFringe,
                        rightFringe,
                        bottomFringe,
                        leftFringe
                    };

                default:
                    return fringe;
            }
        }

        /// <summary>
        /// Computes the rotated rectangle for a Link based on the actual PageRotation of the Page control.
        /// </summary>
        /// <remarks>Expects a Link annotation's contentRectangle (Rect field) for the rect parameter.</remarks>
        /// <param name="rect">The linkAnnotation rectangle to transform</param>
        /// <returns>A transformed rect based on the actual page rotation</returns>
        public AlnevanRect RotateLinkRect(AlnevanRect rect)
        {
            // Uses only the page rotation matrix, with correction and correction zoom, but without
            // the offset or internal rotation terms of the full page matrix.
            var matrix = getMatrixForPageRotation();
            // Rect is a value passed in, so transforming it here does not touch the caller's copy.
            rect.Transform(matrix);
            return rect;
        }

        /// <summary>
        /// Reverses the LinkRect rotation transform to return a Link to its predict unRotated state
        /// </summary>
        /// <remarks>Expects a Link annotation's contentRectangle (Rect field) for the x,y and height fields.
        /// Inputs the underlying page full width and full height.</remarks>
        /// <param name="rect">The linkAnnotation rectangle to transform.</param>
        /// <returns>A transformed rect based on the un-rotated rect coordinate system</returns>
        public AlnevanRect UnRotateLink(AlnevanRect rect, double fullWidth, double fullHeight)
        {
            // The Y flip is against full height for upright pages and the X flip is against full
            // width for sideways ones, before the full inverse page matrix is applied.
            switch (InternalPageRotation)
            {
                case AlnevanRotation.Rotate0:
                case AlnevanRotation.Rotate180:
                    rect.Y = fullHeight - rect.Y - rect.Height;
                    break;

                case AlnevanRotation.Rotate90:
                case AlnevanRotation.Rotate270:
                    rect.X = fullWidth - rect.X - rect.Width;
                    break;
            }

            var matrix = GetInversePageMatrix();
            return AlnevanRect.Transform(rect, matrix);
        }

        /// <summary>
        /// Computes the rotated PageBlocks for text blocks based on the actual PageRotation of the Page control.
        /// </summary>
        /// <param name="blocks">The collection of PageBlocks to transform</param>
        /// <returns>A collection of transformed PageBlocks based on the actual page rotation</returns>
        public List<PageBlock> RotatePageTextBlocks(List<PageBlock> blocks)
        {
            // One matrix is built for the whole call and used on every block, line and character.
            var matrix = getMatrixForPageRotation();

            foreach (var blockItem in blocks)
            {
                // Blocks, lines and characters are changed in place, and the same list is
                // returned.
                blockItem.BBox.Rect = AlnevanRect.Transform(blockItem.BBox.Rect, matrix);

                foreach (var lineItem in blockItem.Lines)
                {
                    lineItem.BBox.Rect = AlnevanRect.Transform(lineItem.BBox.Rect, matrix);

                    foreach (var charItem in lineItem.Chars)
                    {
                        // Characters are moved as corner points and written back, so
                        // non-rectangular glyph quads keep their shape.
                        var itemPoints = charItem.ToPointsArray();
                        matrix.Transform(itemPoints);
                        charItem.UpdateFromPointsArray(itemPoints);
                    }
                }
            }

            return blocks;
        }

        /// <summary>
        /// Returns the matrix that contains all transform applied by the Page object
        /// </summary>
        /// <returns>alnevanMatrix that contains the aggregate transforms for a Page object</returns>
        private AlnevanMatrix GetPageMatrix()
        {
            // Order matters: offset, then internal rotation, then page rotation with correction
            // and zoom; changing the multiply order moves annotations off the page.
            var offsetMatrix = getMatrixForOffsetTranslation();
            var correctionMatrix = AlnevanMatrix.Multiply(offsetMatrix, getMatrixForInternalRotation());
            return AlnevanMatrix.Multiply(correctionMatrix, getMatrixForPageRotation());
        }

        /// <summary>
        /// Returns the inverted matrix that contains all transform applied by the Page object.
        /// This is how you convert back to XFDF space.
        /// </summary>
        /// <returns>AlnevanMatrix that contains the aggregate transforms for a Page object, inverted to remove the transform</returns>
        private AlnevanMatrix GetInversePageMatrix()
        {
            // Every path back to XFDF space goes through this inverse; the page matrix is built
            // from rotations, a translation and a scale.
            var pageMatrix = GetPageMatrix();
            pageMatrix.Invert();
            return pageMatrix;
        }

        /// <summary>
        /// This function returns a rect, given a bounding rect and a fringe
        /// </summary>
        /// <param name="boundingRect">Rect that fringe is applied to</param>
        /// <param name="fringe">Dist from boundingRect to create new rect</param>
        /// <returns>rect that is inside boundingRect by fringe</returns>
        public AlnevanRect CreateFromRectAndFringe(AlnevanRect boundingRect, double[] fringe)
        {
            // Fringe order is left, top, right, bottom; a 100 by 50 rect with fringe 5,10,5,10
            // gives a 90 by 30 rect at (5,10) from the corner.
            var xFromLeft = boundingRect.X + fringe[0];
            var yFromTop = boundingRect.Y + fringe[1];
            // Nothing guards against a fringe wider than the rect, which gives a negative width or
            // height.
            var width = boundingRect.Width - fringe[2] - fringe[0];
            var height = boundingRect.Height - fringe[1] - fringe[3];
            return new AlnevanRect(xFromLeft, yFromTop, width, height);
        }

        /// <summary>
        /// Creates a fringe double[] array from an outer and inner rect, expected for the length of the double[] to = 4
        /// </summary>
        /// <param name="outerRect"></param>
        /// <param name="innerRect"></param>
        /// <returns></returns>
        public double[] CreateFringeFromOuterAndInnerRect(AlnevanRect outerRect, AlnevanRect innerRect)
        {
            // The inner rect must lie fully inside the outer one, or this throws.
            if (!outerRect.Contains(innerRect))
            {
                throw new InvalidOperationException($"innerRect {innerRect} must be contained by outerRect {outerRect}");
            }

            // Gives the same left, top, right, bottom order that CreateFromRectAndFringe consumes,
            // so the two round-trip.
            var fringe = new double[] { (innerRect.X - outerRect.X), 0.0, (outerRect.Width - (innerRect.X - outerRect.X) - innerRect.Width), (outerRect.Height - (innerRect.Y - outerRect.Y) - innerRect.Height) };
            fringe[1] = innerRect.Y - outerRect.Y;
            return fringe;
        }

        public AlnevanRect CreateRectFromPointsBounds(List<AlnevanPoint> xfdfPoints)
        {
            var bounds = xfdfPoints.GetAllBounds();
            // Uses the first two bound values as origin and the fifth and sixth as size.
            return new AlnevanRect(bounds.Item1, bounds.Item2, bounds.Item5, bounds.Item6);
        }

        /// <summary>
        /// This function takes an array of doubles that defines an XFDF rectangle, translates it to a content rect
        /// using the current page size.
        /// </summary>
        /// <param name="xfdfDoubles"></param>
        /// <returns></returns>
        public AlnevanRect CanvasRectFromXfdfDoubles(double[] xfdfDoubles)
        {
            //Only need to flip Y values, upper left point and lower right point
            return new AlnevanRect(new AlnevanPoint(xfdfDoubles[0], PageSize.Height - xfdfDoubles[1]), new AlnevanPoint(xfdfDoubles[2], PageSize.Height - xfdfDoubles[3]));
        }

        /// <summary>
        /// This function takes an rect that defines a content rect, translates it to an XFDF space rect
        /// using the current page size. This is because XFDF coordinates are YUp and content is YDown.
        /// </summary>
        /// <param name="canvasRect"></param>
        /// <returns></returns>
        public AlnevanRect XfdfRectFromCanvasRect(AlnevanRect canvasRect)
        {
            // Goes through the XFDF string form so the Y flip matches the one used when writing
            // annotations.
            return canvasRect.ToXfdfDoubleArrayString(PageSize).ToStruct(doubles => new AlnevanRect(new AlnevanPoint(doubles[0], doubles[1]), new AlnevanPoint(doubles[2], doubles[3])));
        }

        /// <summary>
        /// Takes a AlnevanRotation and translates it into an integer angle.
        /// </summary>
        /// <param name="rotation">Member of AlnevanRotation enum to translate as an int</param>
        /// <returns>Integer expression of the input rotation enum</returns>
        public int ConvertAlnevanRotationToAngle(AlnevanRotation rotation)
        {
            switch (rotation)
            {
                case AlnevanRotation.Rotate0:
                    return 0;

                case AlnevanRotation.Rotate90:
                    return 90;

                case AlnevanRotation.Rotate180:
                    return 180;

                case AlnevanRotation.Rotate270:
                    return 270;
            }

            // Unknown enum values are treated as no rotation.
            return 0;
        }

        /// <summary>
        /// Returns the sum of the Page.InternaleRotation and Page.PageRotation
        /// </summary>
        /// <returns></returns>
        private int getAggregateRotationAngle()
        {
            int returnValue = ConvertAlnevanRotationToAngle(InternalPageRotation) + ConvertAlnevanRotationToAngle(PageRotation);
            // Values of 0 to 270 pass through as they are; 360 and above wrap, so 450 becomes 90.
            if (returnValue > 270)
            {
                returnValue = returnValue % 360;
            }

            if (returnValue < 0)
            {
                // Negative sums wrap upward, so -90 becomes 270.
                returnValue = (returnValue % 360) + 360;
            }

            return returnValue;
        }

        /// <summary>
        /// Takes an angle expressed as an integer and converts it to the equivalent AlnevanRotation enum member.
        /// </summary>
        /// <param name="internalRotation">Integer representation of page orientation</param>
        /// <returns>AlnevanRotation enum member</returns>
        public AlnevanRotation ConvertAngleToAlnevanRotation(int internalRotation)
        {
            // Correction angles can grow past a full turn through repeated clicks, so they are
            // normalised here; 450 gives 90 and -90 gives 270.
            if (internalRotation > 270)
            {
                internalRotation = internalRotation % 360;
            }

            if (internalRotation < 0)
            {
                internalRotation = (internalRotation % 360) + 360;
            }

            switch (internalRotation)
            {
                case 0:
                    return AlnevanRotation.Rotate0;

                case 90:
                    return AlnevanRotation.Rotate90;

                case 180:
                    return AlnevanRotation.Rotate180;

                case 270:
                    return AlnevanRotation.Rotate270;
            }

            // Angles that are not a multiple of 90 after wrapping fall back to no rotation.
            return AlnevanRotation.Rotate0;
        }

        private AlnevanMatrix getMatrixForOffsetTranslation()
        {
            AlnevanMatrix returnMatrix = AlnevanMatrix.Identity;
            // X offset is negated while Y is not, because Y grows in the opposite direction in
            // XFDF space.
            returnMatrix.Translate(DocumentData.XOffset * -1, DocumentData.YOffset);
            return returnMatrix;
        }

        private AlnevanMatrix getMatrixForPageRotation()
        {
            var theReturnMatrix = AlnevanMatrix.Identity;

            // The user correction is added to the page rotation before the matrix is chosen, so a
            // correction of 90 on a 270 page gives no rotation.
            var rotation = ConvertAngleToAlnevanRotation(ConvertAlnevanRotationToAngle(PageRotation) + CorrectionRotationAngle);
            switch (InternalPageRotation)
            {
                case AlnevanRotation.Rotate0:
                case AlnevanRotation.Rotate180:
                    //Portrait mode
                    switch (rotation)
                    {
                        case AlnevanRotation.Rotate0:
                            break;

                        // After rotating, the translation shifts the page back into positive space
                        // by the rotated extent.
                        case AlnevanRotation.Rotate90:
                        {
                            theReturnMatrix.Rotate(90.0);
                            theReturnMatrix.Translate(PageSize.Height, 0);
                            break;
                        }

                        case AlnevanRotation.Rotate180:
                        {
                            theReturnMatrix.Rotate(180);
                            theReturnMatrix.Translate(PageSize.Width, PageSize.Height);
                            break;
                        }

                        case AlnevanRotation.Rotate270:
                        {
                            theReturnMatrix.Rotate(270);
                            theReturnMatrix.Translate(0, PageSize.Width);
                            break;
                        }
                    }

                    break;

                // On sideways pages PageSize is already swapped, so the translations use the
                // opposite dimension from the upright case.
                case AlnevanRotation.Rotate90:
                case AlnevanRotation.Rotate270:
                    switch (rotation)
                    {
                        case AlnevanRotation.Rotate0:

                            break;

                        case AlnevanRotation.Rotate90:
                        {
                            theReturnMatrix.Rotate(90.0);
                            theReturnMatrix.Translate(PageSize.Width, 0);
                            break;
                        }

                        case AlnevanRotation.Rotate180:
                        {
                            theReturnMatrix.Rotate(180);
                            theReturnMatrix.Translate(PageSize.Height, PageSize.Width);
                            break;
                        }

                        case AlnevanRotation.Rotate270:
                        {
                            theReturnMatrix.Rotate(270);
                            theReturnMatrix.Translate(0, PageSize.Height);
                            break;
                        }
                    }

                    break;
            }

            // Correction zoom is applied last, after rotation and translation, and scales the
            // whole rotated result.
            theReturnMatrix.Scale(CorrectionZoomLevel, CorrectionZoomLevel);
            return theReturnMatrix;
        }
        private AlnevanMatrix getMatrixForInternalRotation()
        {
            var returnMatrix = AlnevanMatrix.Identity;
            switch (InternalPageRotation)
            {
                case AlnevanRotation.Rotate90:
                {
                    returnMatrix.Rotate(90.0);
                    returnMatrix.Translate(PageSize.Height, 0);
                    break;
                }

                case AlnevanRotation.Rotate180:
                {
                    returnMatrix.Rotate(180);
                    returnMatrix.Translate(PageSize.Width, PageSize.Height);
                    break;
                }

                case AlnevanRotation.Rotate270:
                {
                    returnMatrix.Rotate(270);
                    returnMatrix.Translate(0, PageSize.Width);
                    break;
                }

                case AlnevanRotation.Rotate0:
                    break;
            }

            return returnMatrix;
        }

        /// <summary>
        /// Returns the page object's Matrix for translating between XFDF space and "Content Canvas"
        /// </summary>
        /// <param name="pageSize">The XFDF (i.e. unscaled) pageSize, i.e. the Page's vaguest possible notion of its size (FullSize)</param>
        /// <returns>The AlnevanMatrix that will transform from XFDF space to Canvas space, given a page scale.</returns>
        private static AlnevanMatrix getMatrixForXfdfToCanvasTransform(AlnevanSize pageSize)
        {
            var matrix = AlnevanMatrix.Identity;
            // The turn plus the later mirror amounts to a Y flip that moves the origin from
            // bottom-left to top-left.
            matrix.RotatePrepend(180); // Flip along y axis to make it upside down (so, 1-to1 with pdf; canvas)
            matrix.TranslatePrepend(0, pageSize.Height * -1); // Reposition after flip, now it will span from -height to 0 instead of 0 -> height
            matrix.ScalePrepend(-1, -1); // Flip again to revert back horizontally
            return matrix;
        }

        /// <summary>
        /// Returns the inversion of the page object's Matrix for translating between XFDF space and "Content Canvas"
        /// </summary>
        /// <param name="pageSize">The XFDF (i.e. unscaled) pageSize, i.e. the Page's vaguest possible notion of its size (FullSize)</param>
        /// <returns>The AlnevanMatrix that will transform from Canvas space to XFDF space, given a page scale.</returns>
        private static AlnevanMatrix getInverseMatrixForXfdfToCanvasTransform(AlnevanSize pageSize)
        {
            var matrix = getMatrixForXfdfToCanvasTransform(pageSize);
            matrix.Invert();
            return matrix;
        }

        /// <summary>
        /// Returns a Matrix that will allow converting from a point in Pixels in standard Canvas format (YDown) to XFDF format (YUp).
        /// </summary>
        /// <param name="pageSize">The size of the rendered PDF Page, similar to the "FullSize"</param>
        /// <returns>A standard canvas --> XFDF matrix</returns>
        private static AlnevanMatrix getMatrixForCanvasToXfdfTransform(AlnevanSize pageSize)
        {
            return getInverseMatrixForXfdfToCanvasTransform(pageSize);
        }

        /// <summary>
        /// Each step adds or removes a quarter turn; Reset clears it, and unknown directions leave
        /// it unchanged.
        /// </summary>
        public void ApplyAnnotationRotationCorrection(RotationCorrectionDirection rotateDirection)
        {
            switch (rotateDirection)
            {
                case RotationCorrectionDirection.Clockwise:
                    // The angle is left unbounded and only normalised when it is turned into a
                    // rotation.
                    CorrectionRotationAngle += 90;
                    break;

                case RotationCorrectionDirection.AntiClockwise:
                    CorrectionRotationAngle -= 90;
                    break;

                case RotationCorrectionDirection.Reset:
                    CorrectionRotationAngle = 0;
                    break;

                default:
                    return;
            }
        }
    }
}
