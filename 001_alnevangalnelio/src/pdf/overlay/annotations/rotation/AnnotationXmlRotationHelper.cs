/*
 * Rewrites an XFDF annotation document so its annotations follow a page whose internal rotation
 * angle changed. It then moves any annotation whose rect falls off the target page back onto it.
 * UpdateAnnotations parses the XML once into shared fields and picks a quarter turn or a half turn
 * from the difference between the source and target angles. It passes that choice as a nullable
 * flag (true clockwise, false counterclockwise, null 180) through rotateAnnotation down to
 * processPoint, which maps each x,y pair. FitAnnotationsToPage then compares each annotation's
 * rect with the target page bounds and, through determineOffset and translateAnnotation, shifts
 * every coordinate of that annotation by one offset. Rotation must run before fitting, because
 * fitting reads the rotated rect, and both edit the same parsed tree in place before it is
 * serialized back to a string.
 */
using alnevan.galnelio.geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.overlay.annotations.rotation
{
    public class AnnotationXmlRotationHelper
    {
        /// <summary>
        /// Raw XFDF text, parsed on first use by processXfdf.
        /// </summary>
        private string _originalXfdf;
        /// <summary>
        /// Child elements such as annots, inklist, gesture, vertices, popup and apref are looked up
        /// in this namespace, while attributes are read without a namespace.
        /// </summary>
        private static XNamespace _adobeXfdf = "http://ns.adobe.com/xfdf/";
        private readonly PageData _sourcePageData;
        private readonly PageData _targetPageData;
        /// <summary>
        /// Side length used by the quarter-turn point maps in processPoint; UpdateAnnotations sets
        /// it before any rotation runs.
        /// </summary>
        private double _length;
        /// <summary>
        /// Source angle minus target angle; for example, source 90 and target 0 give 90, which
        /// UpdateAnnotations turns into a clockwise rotation.
        /// </summary>
        private int _rotationDelta;
        private Dictionary<int, double> _lengthByPageRotation;

        /// <summary>
        /// Parsed document root and its annots child, filled lazily by processXfdf and then edited
        /// in place by the rotate and translate methods.
        /// </summary>
        private XElement _xfdfElement;
        private XElement _annotsElement;
        /// <summary>
        /// Page whose Width and Height the half-turn map in processPoint subtracts from;
        /// UpdateAnnotations sets it to the source page.
        /// </summary>
        private PageData _translationPageData;

        /// <summary>
        /// Only stores the inputs and precomputes the angle difference; parsing waits until the
        /// first UpdateAnnotations call.
        /// </summary>
        public AnnotationXmlRotationHelper(string originalXfdf, PageData sourcePageData, PageData targetPageData)
        {
            _rotationDelta = sourcePageData.InternalRotationAngle - targetPageData.InternalRotationAngle;
            _originalXfdf = originalXfdf;
            _sourcePageData = sourcePageData;
            _targetPageData = targetPageData;
        }
        /// <summary>
        /// True when both pages give equal rectangles after normalize swaps width and height for 90
        /// and 270 degree pages; for example, a 612 by 792 page at 0 degrees and a 792 by 612 page
        /// at 90 degrees compare equal.
        /// </summary>
        public static bool PagesSameSize(PageData sourcePageData, PageData targetPageData)
        {
            var (sourceRect, targetRect, needsProcessing) = comparePages(sourcePageData, targetPageData);
            return needsProcessing;
        }
        /// <summary>
        /// Some annotations may have coordinates outside the page bounds after rotation.
        /// in this case we need to fit the annotations within the page bounds.
        /// </summary>
        /// <returns></returns>
        public string UpdateAnnotations()
        {
            // Parsing happens only once, so a later call works on the tree this call already
            // changed, and rotation and fitting are applied to it again.
            if (_xfdfElement is null)
            {
                processXfdf();
            }
            // With no annots element there is nothing to move, so the document is returned
            // re-serialized but otherwise unchanged.
            if (_annotsElement is null)
            {
                return _xfdfElement.ToString();
            }
            _translationPageData = _sourcePageData;
            // For a source page at 90 or 270 degrees the length is its Width, otherwise its
            // Height; for example, a 612 by 792 page at 0 degrees gives 792.
            _length = ((_sourcePageData.InternalRotationAngle == 90) || _sourcePageData.InternalRotationAngle == 270) ? _sourcePageData.Width : _sourcePageData.Height;
            // Both signs of each angle map to the same turn: 270 and -90 give counterclockwise, 90
            // and -270 give clockwise, and 180 and -180 give a half turn. Any other difference,
            // including 0, leaves coordinates as they are but still goes through fitting.
            switch (_rotationDelta)
            {
                case 270:
                case -90:
                    RotateCounterClockWise();
                    break;
                case -270:
                case 90:
                    RotateClockWise();
                    break;
                case -180:
                case 180:
                    Rotate180();
                    break;
                case 0:
                default:
                    break;
            }
            // Runs even when no rotation happened, so out-of-bounds annotations are moved onto the
            // target page in every case.
            FitAnnotationsToPage(_sourcePageData, _targetPageData);
            return _xfdfElement.ToString();
        }
        /// <summary>
        /// Returns a new PageData with Width and Height swapped and the other shown properties
        /// copied, leaving the argument unchanged.
        /// </summary>
        private PageData FlipPageData(PageData pageData)
        {
            return new PageData { Width = pageData.Height, Height = pageData.Width, Index = pageData.Index, InternalRotationAngle = pageData.InternalRotationAngle, PageRotationAngle = pageData.PageRotationAngle };
        }
        /// <summary>
        /// Normalize the page dimensions based on the internal rotation angle.
        /// </summary>
        /// <param name="sourcePageData"></param>
        /// <param name="targetPageData"></param>
        /// <returns></returns>
        private static (AlnevanRect sourceRect, AlnevanRect targetRect, bool needsProcessing) comparePages(PageData sourcePageData, PageData targetPageData)
        {
            // Both pages are brought to an upright extent first, so a rotated page and an
            // unrotated page of swapped size count as equal.
            AlnevanRect sourceRect = normalize(sourcePageData);
            AlnevanRect targetRect = normalize(targetPageData);
            bool needsProcessing = false;
            // The flag is true only when the two normalized rectangles are equal under the
            // AlnevanRect equality operator.
            if (targetRect == sourceRect)
            {
                needsProcessing = true;
            }
            return (sourceRect, targetRect, needsProcessing);
        }
        /// <summary>
        /// Builds the target page rectangle, then moves each annotation whose rect has a point
        /// outside it. Only the rect attribute decides whether an annotation moves; once it does,
        /// every coordinate-bearing attribute and child is shifted by the same offset so the parts
        /// stay aligned. If this is called before UpdateAnnotations, the annots field is still null
        /// and no annotation is visited.
        /// </summary>
        public void FitAnnotationsToPage(PageData sourcePageData, PageData targetPageData)
        {
            AlnevanRect targetRect;
            // If the target page is rotated by 90 or 270 degrees,
            // we need to flip the target page data.
            switch (targetPageData.InternalRotationAngle)
            {
                case 0:
                case 180:
                    targetRect = PageToRect(targetPageData);
                    break;
                case 90:
                case 270:
                    // For example, a 612 by 792 target at 90 degrees gives a 792 wide, 612 high
                    // rectangle at the origin.
                    targetRect = PageToRect(FlipPageData(targetPageData));
                    break;
                // Angles other than the four quarter turns are treated like 0.
                default:
                    targetRect = PageToRect(targetPageData);
                    break;
            }
            // Iterate over each annotation element
            foreach (var annot in _annotsElement?.Elements() ?? Enumerable.Empty<XElement>())
            {
                (bool inBounds, List<AlnevanPoint> points) = isInBounds(annot, "rect", targetRect);
                // An annotation with no rect, or with a rect that does not form parseable pairs,
                // reports in bounds and is left alone. Otherwise points holds at least one pair,
                // so the Min and Max calls in determineOffset always have data.
                if (!inBounds)
                {
                    AlnevanVector offset = determineOffset(points, targetRect);
                    // When neither axis needs a shift, the attributes are not rewritten at all.
                    if (offset.X != 0 || offset.Y != 0)
                    {
                        translateAnnotation(annot, offset);
                    }
                }
            }
        }
        /// <summary>
        /// Rectangle at the origin with the page's width and height, ignoring its rotation angle.
        /// </summary>
        private AlnevanRect PageToRect(PageData pageData)
        {
            return new AlnevanRect(0, 0, pageData.Width, pageData.Height);
        }

        /// <summary>
        /// Works from the bounding corners of the points. Each corner that is off the page gets the
        /// shift that brings its x and y back to the nearest edge: positive when below zero,
        /// negative when beyond width or height. On each axis the larger of the two shifts by
        /// magnitude wins. For example, on a 612 wide page a rect spanning x 600 to 650 gives 0 for
        /// the min corner and 612 - 650 = -38 for the max corner, so the annotation moves 38 left
        /// to span 562 to 612.
        /// </summary>
        private AlnevanVector determineOffset(List<AlnevanPoint> points, AlnevanRect pageRect)
        {
            double minX = points.Min(p => p.X); double maxX = points.Max(p => p.X);
            double minY = points.Min(p => p.Y); double maxY = points.Max(p => p.Y);
            double offsetXMinPoint = 0;
            double offsetYMinPoint = 0;
            double offsetXMaxPoint = 0;
            double offsetYMaxPoint = 0;
            // When both bounding corners are on the page, every point between them is too, so no
            // shift is needed.
            if (pageRect.Contains(minX, minY) && pageRect.Contains(maxX, maxY))
            {
                return new AlnevanVector(0, 0);
            }
            if (!pageRect.Contains(minX, minY))
            {
                if (minX < 0)
                {
                    // left side
                    offsetXMinPoint = Math.Abs(minX);
                }
                else if (minX > pageRect.Width)
                {
                    // right side
                    offsetXMinPoint = pageRect.Width - minX;
                }
                if (minY < 0)
                {
                    // top side
                    offsetYMinPoint = Math.Abs(minY);
                }
                else if (minY > pageRect.Height)
                {
                    // bottom side
                    offsetYMinPoint = pageRect.Height - minY;
                }
            }
            if (!pageRect.Contains(maxX, maxY))
            {
                if (maxX < 0)
                {
                    // left side
                    offsetXMaxPoint = Math.Abs(maxX);
                }
                else if (maxX > pageRect.Width)
                {
                    // right side
                    offsetXMaxPoint = pageRect.Width - maxX;
                }
                if (maxY < 0)
                {
                    // top side
                    offsetYMaxPoint = Math.Abs(maxY);
                }
                else if (maxY > pageRect.Height)
                {
                    // bottom side
                    offsetYMaxPoint = pageRect.Height - maxY;
                }
            }
            // On a tie in magnitude the min corner's shift is used; when both are zero the axis is
            // not moved.
            double finalXOffset = Math.Abs(offsetXMinPoint) < Math.Abs(offsetXMaxPoint) ? offsetXMaxPoint : offsetXMinPoint;
            double finalYOffset = Math.Abs(offsetYMinPoint) < Math.Abs(offsetYMaxPoint) ? offsetYMaxPoint : offsetYMinPoint;

            return new AlnevanVector(finalXOffset, finalYOffset);
        }
        /// <summary>
        /// Parses the attribute as a flat comma list of x,y pairs and collects every pair that
        /// parses, returning false if any parsed point lies outside pageRect. A missing or empty
        /// attribute, or one with an odd number of values, yields true with an empty list. Pairs
        /// that fail to parse are skipped and do not affect the result.
        /// </summary>
        private (bool, List<AlnevanPoint>) isInBounds(XElement annot, string attributeName, AlnevanRect pageRect)
        {
            var points = new List<AlnevanPoint>();
            var isInBounds = true;

            // check rect coordinates outside page
            string coordStr = annot.Attribute(attributeName)?.Value;
            if (string.IsNullOrEmpty(coordStr))
            {
                return (isInBounds, points);
            }
            var coords = coordStr.Split(',');
            if (coords.Length % 2 == 0)
            {
                for (int i = 0; i < coords.Length; i += 2)
                {
                    // Numbers are parsed with the invariant culture, so a dot is the decimal
                    // separator whatever the machine's locale.
                    if (double.TryParse(coords[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) && double.TryParse(coords[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y))
                    {
                        AlnevanPoint point = new AlnevanPoint(x, y);
                        points.Add(point);
                        if (!pageRect.Contains(point))
                        {
                            isInBounds = false;
                        }
                    }
                }
            }
            return (isInBounds, points);
        }
        /// <summary>
        /// Gives the page's upright extent: width and height swap at 90 and 270 degrees and stay as
        /// they are at 0, 180 or any other angle.
        /// </summary>
        private static AlnevanRect normalize(PageData pageData)
        {
            switch (pageData.InternalRotationAngle)
            {
                case 90:
                    return new AlnevanRect(0, 0, pageData.Height, pageData.Width);
                case 180:
                    return new AlnevanRect(0, 0, pageData.Width, pageData.Height);
                case 270:
                    return new AlnevanRect(0, 0, pageData.Height, pageData.Width);
                case 0:
                default:
                    return new AlnevanRect(0, 0, pageData.Width, pageData.Height);
            }
        }
        /// <summary>
        /// Turns every annotation under annots a quarter turn clockwise; the counterclockwise and
        /// half-turn methods below do the same with false and null.
        /// </summary>
        private void RotateClockWise()
        {
            foreach (var annot in _annotsElement.Elements())
            {
                rotateAnnotation(annot, isClockWise: true);
            }
        }
        private void RotateCounterClockWise()
        {
            foreach (var annot in _annotsElement.Elements())
            {
                rotateAnnotation(annot, isClockWise: false);
            }
        }
        private void Rotate180()
        {
            foreach (var annot in _annotsElement.Elements())
            {
                // no need to determine the clock direction for 180 rotation
                rotateAnnotation(annot, null);
            }
        }
        /// <summary>
        /// Applies the turn to each place an annotation stores geometry: the rotation angle, the
        /// start and end points, the rect, coords and callout pair lists, the four fringe values,
        /// gesture text inside inklist, vertices text, the rect of each popup child and the x,y
        /// attributes of each apref child. Absent attributes stay absent, except rotation, which is
        /// always written.
        /// </summary>
        private void rotateAnnotation(XElement annot, bool? isClockWise = null)
        {
            rotateRotationAttribute(annot, "rotation", isClockWise);
            rotateSinglePointAttribute(annot, "start", isClockWise);
            rotateSinglePointAttribute(annot, "end", isClockWise);
            rotateMultiPointAttribute(annot, "rect", isClockWise);
            rotateMultiPointAttribute(annot, "coords", isClockWise);
            rotateMultiPointAttribute(annot, "callout", isClockWise);
            rotateFringeAttribute(annot, "fringe", isClockWise);
            var inklistElements = annot.Elements(_adobeXfdf + "inklist");
            if ((inklistElements != null) && inklistElements.Any())
            {
                var gestureElements = inklistElements.Elements(_adobeXfdf + "gesture");
                if ((gestureElements != null) && gestureElements.Any())
                {
                    foreach (var gesture in gestureElements)
                    {
                        // Gesture and vertex text may be semicolon-separated points or a flat
                        // comma list; semiColumnSeparatedPoints handles both forms.
                        gesture.SetValue(semiColumnSeparatedPoints(gesture.Value, isClockWise));
                    }
                }
            }
            var vertexElements = annot.Elements(_adobeXfdf + "vertices");
            if ((vertexElements != null) && vertexElements.Any())
            {
                foreach (var vertex in vertexElements)
                {
                    vertex.SetValue(semiColumnSeparatedPoints(vertex.Value, isClockWise));
                }
            }
            var popupElements = annot.Elements(_adobeXfdf + "popup");
            if ((popupElements != null) && popupElements.Any())
            {
                foreach (var popup in popupElements)
                {
                    rotateMultiPointAttribute(popup, "rect", isClockWise);
                }
            }
            var appearanceRefElements = annot.Elements(_adobeXfdf + "apref");
            if ((appearanceRefElements != null) && appearanceRefElements.Any())
            {
                foreach (XElement apref in appearanceRefElements)
                {
                    string yValue = apref.Attribute("y")?.Value;
                    string xValue = apref.Attribute("x")?.Value;
                    if (!string.IsNullOrEmpty(xValue) && !string.IsNullOrEmpty(yValue))
                    {
                        // x and y are rotated as one pair because each new coordinate depends on
                        // both old ones, and the result string is split back into the two
                        // attributes.
                        string? updatedPoint = processPoint(new[] { xValue, yValue }, isClockWise);
                        if (updatedPoint != null)
                        {
                            string[] updatedPointArray = updatedPoint.Split(',');
                            apref.SetAttributeValue("y", updatedPointArray[1]);
                            apref.SetAttributeValue("x", updatedPointArray[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When a semicolon is present, each semicolon-separated entry must be exactly one x,y
        /// pair. Entries with another number of parts, or with unparseable numbers, are dropped
        /// from the output. Without a semicolon the text is read as a flat comma list: an even
        /// count is rotated pair by pair and rejoined with commas, while an odd count returns null.
        /// </summary>
        private string? semiColumnSeparatedPoints(string pointsList, bool? isClockWise)
        {

            if (pointsList.Contains(';'))
            {
                var points = pointsList.Split(';');
                if (points.Any())
                {
                    List<string> updatedPointsList = new List<string>();
                    foreach (var p in points)
                    {
                        var coordinates = p.Split(',');
                        if (coordinates.Length == 2)
                        {
                            string? updatedPoint = processPoint(new[] { coordinates[0], coordinates[1] }, isClockWise);
                            if (!string.IsNullOrEmpty(updatedPoint))
                            {
                                updatedPointsList.Add(updatedPoint);
                            }
                        }
                    }
                    return string.Join(";", updatedPointsList);
                }
            }
            else
            {
                var coords = pointsList.Split(',');
                if (coords.Length % 2 == 0)
                {
                    List<string> updatedCoordsList = new List<string>();
                    for (int i = 0; i < coords.Length; i += 2)
                    {
                        string? updatedPoint = processPoint(new[] { coords[i], coords[i + 1] }, isClockWise);
                        if (!string.IsNullOrEmpty(updatedPoint))
                        {
                            updatedCoordsList.Add(updatedPoint);
                        }
                    }
                    return string.Join(",", updatedCoordsList);
                }
            }
            return null;
        }
        /// <summary>
        /// Rewrites a flat x,y,x,y list pair by pair; for example, a clockwise turn with length 792
        /// maps rect 100,200,300,400 to 200,692,400,492. A missing attribute or an odd count is
        /// left unchanged, while a pair that fails to parse is dropped from the rewritten list.
        /// </summary>
        private void rotateMultiPointAttribute(XElement annot, string attributeName, bool? isClockWise)
        {
            string coordStr = annot.Attribute(attributeName)?.Value;
            if (string.IsNullOrEmpty(coordStr))
            {
                return;
            }
            var coords = coordStr.Split(',');
            if (coords.Length % 2 == 0)
            {
                List<string> coordList = new List<string>();
                for (int i = 0; i < coords.Length; i += 2)
                {
                    string? updatedPoint = processPoint(new[] { coords[i], coords[i + 1] }, isClockWise);
                    if (!string.IsNullOrEmpty(updatedPoint))
                    {
                        coordList.Add(updatedPoint);
                    }
                }
                annot.SetAttributeValue(attributeName, string.Join(",", coordList));
            }
        }
        /// <summary>
        /// Treats fringe as four values that change places with each quarter turn rather than as
        /// points, so the numbers themselves stay the same. Clockwise, a,b,c,d becomes b,c,d,a;
        /// counterclockwise it becomes d,a,b,c; and the half turn gives c,d,a,b. Any count other
        /// than four leaves the attribute as it is.
        /// </summary>
        private void rotateFringeAttribute(XElement annot, string attributeName, bool? isClockWise)
        {
            string coordStr = annot.Attribute(attributeName)?.Value;
            if (string.IsNullOrEmpty(coordStr))
            {
                return;
            }
            var coords = coordStr.Split(',');
            if (coords.Length == 4)
            {
                string updatedFringeValues;
                if (isClockWise != null)
                {
                     updatedFringeValues = (bool)isClockWise
                        ? coords[1] + "," + coords[2] + "," + coords[3] + "," + coords[0]
                        : coords[3] + "," + coords[0] + "," + coords[1] + "," + coords[2];
                } else
                {
                    // assume 180 degrees
                    updatedFringeValues = (coords[2]) + "," + coords[3] + "," + coords[0] + "," + coords[1];
                }
                annot.SetAttributeValue(attributeName, updatedFringeValues);
            }
        }
        /// <summary>
        /// Clockwise subtracts 90 from the current angle, counterclockwise adds 90, and the half
        /// turn adds 180. A missing or unparseable value counts as 0, so the attribute ends up
        /// written on every annotation. For example, 0 turned clockwise gives -90, which the wrap
        /// step turns into 270.
        /// </summary>
        private void rotateRotationAttribute(XElement annot, string attributeName, bool? isClockWise)
        {
            double currentRotation = 0;
            string rotationStr = annot.Attribute(attributeName)?.Value;
            if (!string.IsNullOrEmpty(rotationStr))
            {
                double.TryParse(rotationStr, NumberStyles.Float, CultureInfo.InvariantCulture, out currentRotation);
            }
            if (isClockWise != null)
            {
                currentRotation = (bool)isClockWise ? currentRotation -= 90 : currentRotation += 90;
            } else
            {
                currentRotation += 180;
            }
            // ensure rotation is within 0-360 degrees
            currentRotation = (currentRotation + 360) % 360;
            annot.SetAttributeValue(attributeName, currentRotation);
        }
        /// <summary>
        /// Reads the first two comma values of a single point attribute such as start or end; if
        /// they fail to parse, the attribute keeps its old value.
        /// </summary>
        private void rotateSinglePointAttribute(XElement annot, string attributeName, bool? isClockWise)
        {
            string pointStr = annot.Attribute(attributeName)?.Value;
            if (string.IsNullOrEmpty(pointStr))
            {
                return;
            }
            var point = pointStr.Split(',');
            string? updatedPoint = processPoint(point, isClockWise);
            if (!string.IsNullOrEmpty(updatedPoint))
            {
                annot.SetAttributeValue(attributeName, updatedPoint);
            }
        }
        /// <summary>
        /// Maps one point using only the first two entries. Counterclockwise sends x,y to length -
        /// y, x; clockwise sends it to y, length - x; null uses the translation page and sends it
        /// to width - x, height - y. For example, with length 792 and point 100,200,
        /// counterclockwise gives 592,100 and clockwise gives 200,692, while on a 612 by 792 page
        /// the half turn gives 512,592. Returns null when either value fails to parse.
        /// </summary>
        private string? processPoint(string[] coordinates, bool? isClockWise)
        {
            if (double.TryParse(coordinates[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) && double.TryParse(coordinates[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y))
            {
                if (isClockWise != null)
                { 
                    if  (!(bool)isClockWise)
                    {
                        return string.Format(CultureInfo.InvariantCulture, "{0},{1}", _length - y, x);
                    }
                    else
                    {
                        return string.Format(CultureInfo.InvariantCulture, "{0},{1}", y, _length - x);
                    }
                } else
                {
                    //180 degrees
                    return string.Format(CultureInfo.InvariantCulture, "{0},{1}", _translationPageData.Width - x, _translationPageData.Height - y);
                }
            }
            return null;
        }
        /// <summary>
        /// Shifts the same attributes and children that rotateAnnotation turns by one vector so the
        /// whole annotation keeps its shape, leaving the rotation angle alone because a translation
        /// does not change it.
        /// </summary>
        private void translateAnnotation(XElement annot, AlnevanVector alnevanVector)
        {
            translateSinglePointAttribute(annot, "start", alnevanVector);
            translateSinglePointAttribute(annot, "end", alnevanVector);
            translateMultiPointAttribute(annot, "rect", alnevanVector);
            translateMultiPointAttribute(annot, "coords", alnevanVector);
            translateMultiPointAttribute(annot, "callout", alnevanVector);
            translateMultiPointAttribute(annot, "fringe", alnevanVector);

            var inklistElements = annot.Elements(_adobeXfdf + "inklist");
            if ((inklistElements != null) && inklistElements.Any())
            {
                var gestureElements = inklistElements.Elements(_adobeXfdf + "gesture");
                if ((gestureElements != null) && gestureElements.Any())
                {
                    foreach (var gesture in gestureElements)
                    {
                        gesture.SetValue(translateSemiColumnSeparatedPoints(gesture.Value, alnevanVector));
                    }
                }
            }

            var vertexElements = annot.Elements(_adobeXfdf + "vertices");
            if ((vertexElements != null) && vertexElements.Any())
            {
                foreach (var vertex in vertexElements)
                {
                    vertex.SetValue(translateSemiColumnSeparatedPoints(vertex.Value, alnevanVector));
                }
            }
            //popup rect
            var popupElements = annot.Elements(_adobeXfdf + "popup");
            if ((popupElements != null) && popupElements.Any())
            {
                foreach (var popup in popupElements)
                {
                    translateMultiPointAttribute(popup, "rect", alnevanVector);
                }
            }
            var appearanceRefElements = annot.Elements(_adobeXfdf + "apref");
            if ((appearanceRefElements != null) && appearanceRefElements.Any())
            {
                foreach (XElement apref in appearanceRefElements)
                {
                    string yValue = apref.Attribute("y")?.Value;
                    string xValue = apref.Attribute("x")?.Value;
                    if (!string.IsNullOrEmpty(xValue) && !string.IsNullOrEmpty(yValue))
                    {
                        // The apref position is shifted as one x,y pair and then split back into
                        // its two attributes.
                        string? updatedPoint = translatePoint(new[] { xValue, yValue }, alnevanVector);
                        if (updatedPoint != null)
                        {
                            string[] updatedPointArray = updatedPoint.Split(',');
                            apref.SetAttributeValue("y", updatedPointArray[1]);
                            apref.SetAttributeValue("x", updatedPointArray[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the offset to a single point attribute; a point that fails to parse leaves the
        /// attribute unchanged.
        /// </summary>
        private void translateSinglePointAttribute(XElement annot, string attributeName, AlnevanVector offset)
        {
            string pointStr = annot.Attribute(attributeName)?.Value;
            if (string.IsNullOrEmpty(pointStr))
            {
                return;
            }
            var point = pointStr.Split(',');
            string? updatedPoint = translatePoint(point, offset);
            if (!string.IsNullOrEmpty(updatedPoint))
            {
                annot.SetAttributeValue(attributeName, updatedPoint);
            }
        }

        /// <summary>
        /// Adds the offset to one parsed pair; for example, 650,100 with offset -38,0 gives
        /// 612,100. Returns null if either value fails to parse.
        /// </summary>
        private string? translatePoint(string[] coordinates, AlnevanVector offset)
        {
            double x, y;
            if (double.TryParse(coordinates[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && double.TryParse(coordinates[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                return string.Format(CultureInfo.InvariantCulture, "{0},{1}", x + offset.X, y + offset.Y);
            }
            return null;
        }

        /// <summary>
        /// Follows the same parsing and dropping rules as rotateMultiPointAttribute, but moves each
        /// pair by the offset instead of turning it.
        /// </summary>
        private void translateMultiPointAttribute(XElement annot, string attributeName, AlnevanVector offset)
        {
            string coordStr = annot.Attribute(attributeName)?.Value;

            if (string.IsNullOrEmpty(coordStr))
            {
                return;
            }

            var coords = coordStr.Split(',');
            if (coords.Length % 2 == 0)
            {
                List<string> coordList = new List<string>();
                for (int i = 0; i < coords.Length; i += 2)
                {
                    string? updatedPoint = translatePoint(new[] { coords[i], coords[i + 1] }, offset);
                    if (!string.IsNullOrEmpty(updatedPoint))
                    {
                        coordList.Add(updatedPoint);
                    }
                }
                annot.SetAttributeValue(attributeName, string.Join(",", coordList));
            }
        }
        /// <summary>
        /// Follows the same splitting rules as semiColumnSeparatedPoints, with translatePoint in
        /// place of the rotation, so an odd flat count returns null.
        /// </summary>
        private string? translateSemiColumnSeparatedPoints(string pointsList, AlnevanVector offset)
        {
            if (pointsList.Contains(';'))
            {
                var points = pointsList.Split(';');
                if (points.Any())
                {
                    List<string> updatedPointsList = new List<string>();
                    foreach (var p in points)
                    {
                        var coordinates = p.Split(',');
                        if (coordinates.Length == 2)
                        {
                            string? updatedPoint = translatePoint(new[] { coordinates[0], coordinates[1] }, offset);
                            if (!string.IsNullOrEmpty(updatedPoint))
                            {
                                updatedPointsList.Add(updatedPoint);
                            }
                        }
                    }
                    return string.Join(";", updatedPointsList);
                }
            }
            else
            {
                var coords = pointsList.Split(',');
                if (coords.Length % 2 == 0)
                {
                    List<string> updatedCoordsList = new List<string>();
                    for (int i = 0; i < coords.Length; i += 2)
                    {
                        string? updatedPoint = translatePoint(new[] { coords[i], coords[i + 1] }, offset);
                        if (!string.IsNullOrEmpty(updatedPoint))
                        {
                            updatedCoordsList.Add(updatedPoint);
                        }
                    }
                    return string.Join(",", updatedCoordsList);
                }
            }
            return null;
        }
        /// <summary>
        /// XElement.Parse throws on malformed XML, so that exception surfaces from
        /// UpdateAnnotations. The annots element is looked up only as a direct child of the root in
        /// the xfdf namespace.
        /// </summary>
        private void processXfdf()
        {
            _xfdfElement = XElement.Parse(_originalXfdf);
            _annotsElement = _xfdfElement.Element(_adobeXfdf + "annots");
        }
    }
}
