/*
 * Each rotation call parses the XFDF on first use and keeps the parsed tree in _rawData. It
 * records, for every affected page, the length used by the coordinate formula, advances that
 * Page's Rotation, and then walks every element under annots. rotateAnnotation dispatches each
 * coordinate-bearing attribute and child element to the point helpers, which parse number pairs
 * and hand them to processPoint for the transform. The Page objects passed in are changed in
 * place, and the returned string is the whole tree serialized after the edit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.annotations
{
    /// <summary>
    /// Turns annotation coordinates in an XFDF document to follow page rotations, keeping the
    /// parsed document, and advancing each turned page's rotation, between calls so several
    /// rotations build on each other.
    /// </summary>
    public class MarkupsPageRotationHelper
    {
        string _originalXfdf;
        List<Page> _pageInfos;
        /// <summary>
        /// Rebuilt on every rotation call. It maps each page index to the length subtracted in the
        /// quarter-turn formulas, and also acts as the set of pages whose annotations may be
        /// rotated. Rotate180 stores 0 because its formula reads the page size directly.
        /// </summary>
        Dictionary<int, double> _lengthByPageRotation;
        XElement _rawData;
        XElement _annotations;

        /// <summary>
        /// Element lookups use this namespace; attribute names such as page, rect and x are read
        /// unqualified.
        /// </summary>
        private static XNamespace _adobeXfdf = "http://ns.adobe.com/xfdf/";

        public MarkupsPageRotationHelper(string original, List<Page> pageInfos)
        {
            _originalXfdf = original;
            _pageInfos = pageInfos;
        }

        /// <summary>
        /// Applies each page/direction pair in list order, each as a separate call on the shared
        /// tree, so two clockwise entries for the same page turn it twice. The parse at the end
        /// matters only when the list is empty; in that case the original XFDF is returned
        /// re-serialized.
        /// </summary>
        public string RotateSpecificPages(List<Tuple<int, RotateDirection>> directions)
        {
            foreach (var directionPage in directions)
            {
                switch (directionPage.Item2)
                {
                    case RotateDirection.ClockWise:
                        RotateClockWise(directionPage.Item1);
                        break;
                    case RotateDirection.CounterClockWise:
                        RotateCounterClockWise(directionPage.Item1);
                        break;
                    case RotateDirection.Rotate180:
                        Rotate180(directionPage.Item1);
                        break;
                }
            }

            if (_rawData == null)
            {
                getRawData();
            }

            return _rawData.ToString();
        }

        public string RotateClockWise(int? specificPage = null)
        {
            if (_rawData == null)
            {
                getRawData();
            }

            _lengthByPageRotation = new Dictionary<int, double>();
            if (specificPage is int page)
            {
                var pageInfo = _pageInfos.FirstOrDefault(p => p.Index() == page);
                // The length is read before turn changes the rotation: a page at r0 or r180 uses
                // its Height, and a page at r90 or r270 uses its Width. Example: a 600×800 page at
                // r0 gives 800, so the point (100,200) becomes (200,700).
                var length = pageInfo.Rotation() == RotationAngle.r90 || pageInfo.Rotation() == RotationAngle.r270 ?
                    pageInfo.Width() : pageInfo.Height();

                _lengthByPageRotation.Add(pageInfo.Index(), length);
                turn(pageInfo, 1);
            }
            else
            {
                foreach (Page oneInfo in _pageInfos)
                {
                    var length = oneInfo.Rotation() == RotationAngle.r90 || oneInfo.Rotation() == RotationAngle.r270 ? oneInfo.Width() : oneInfo.Height();
                    _lengthByPageRotation.Add(oneInfo.Index(), length);
                    turn(oneInfo, 1);
                }
            }

            // Every annotation is visited; rotateAnnotation itself skips those on pages not
            // recorded above or not equal to specificPage.
            foreach (var annot in _annotations.Elements())
            {
                rotateAnnotation(annot, true, specificPage);
            }

            return _rawData.ToString();
        }

        public string RotateCounterClockWise(int? specificPage = null)
        {
            if (_rawData == null)
            {
                getRawData();
            }

            _lengthByPageRotation = new Dictionary<int, double>();
            if (specificPage is int page)
            {
                var pageInfo = _pageInfos.FirstOrDefault(p => p.Index() == page);
                // Counter-clockwise uses the opposite side: Width at r0 or r180, Height at r90 or
                // r270. Example: a 600×800 page at r0 gives 600, so (100,200) becomes (400,100).
                // Three quarter turns forward give the new rotation.
                var length = pageInfo.Rotation() == RotationAngle.r90 || pageInfo.Rotation() == RotationAngle.r270 ?
                    pageInfo.Height() : pageInfo.Width();
                _lengthByPageRotation.Add(pageInfo.Index(), length);
                turn(pageInfo, 3);
            }
            else
            {
                foreach (Page oneInfo in _pageInfos)
                {
                    var length = oneInfo.Rotation() == RotationAngle.r90 || oneInfo.Rotation() == RotationAngle.r270 ? oneInfo.Height() : oneInfo.Width();
                    _lengthByPageRotation.Add(oneInfo.Index(), length);
                    turn(oneInfo, 3);
                }
            }

            foreach (var annot in _annotations.Elements())
            {
                rotateAnnotation(annot, false, specificPage);
            }

            return _rawData.ToString();
        }

        public string Rotate180(int? specificPage = null)
        {
            if (_rawData == null)
            {
                getRawData();
            }

            _lengthByPageRotation = new Dictionary<int, double>();
            if (specificPage is int page)
            {
                var pageInfo = _pageInfos.FirstOrDefault(p => p.Index() == page);
                // The 0 only marks the page as included; the 180° formula uses the page's Width
                // and Height instead.
                _lengthByPageRotation.Add(pageInfo.Index(), 0);
                turn(pageInfo, 2);
            }
            else
            {
                foreach (Page oneInfo in _pageInfos)
                {
                    _lengthByPageRotation.Add(oneInfo.Index(), 0);
                    turn(oneInfo, 2);
                }
            }

            foreach (var annot in _annotations.Elements())
            {
                rotateAnnotation(annot, specificPage: specificPage);
            }

            return _rawData.ToString();
        }

        /// <summary>
        /// Adds quarterTurns to the angle's underlying value modulo 4, so 3 acts as one
        /// counter-clockwise turn and 2 as a half turn.
        /// </summary>
        static void turn(Page page, int quarterTurns) => page.Rotation((RotationAngle)(((int)page.Rotation() + quarterTurns) % 4));

        /// <summary>
        /// A null isClockWise selects the 180° transform. Coordinates are rewritten in start and
        /// end (single points); rect, coords, callout and fringe (flat pair lists); inklist
        /// gestures and vertices (point lists); each popup rect; and the x/y attributes of apref
        /// elements.
        /// </summary>
        void rotateAnnotation(XElement annot, bool? isClockWise = null, int? specificPage = null)
        {
            var page = processRawDataRotations(annot);
            // Annotations on a page without a recorded length, or on a page other than
            // specificPage, are left untouched.
            if (page < 0 || !_lengthByPageRotation.ContainsKey(page) || specificPage is int _page && page != _page)
            {
                return;
            }

            rotateSinglePointAttribute(annot, "start", isClockWise, page);
            rotateSinglePointAttribute(annot, "end", isClockWise, page);
            rotateMultiPointAttribute(annot, "rect", isClockWise, page);
            rotateMultiPointAttribute(annot, "coords", isClockWise, page);
            rotateMultiPointAttribute(annot, "callout", isClockWise, page);
            rotateMultiPointAttribute(annot, "fringe", isClockWise, page);

            var inklist = annot.Elements(_adobeXfdf + "inklist");
            if (inklist != null && inklist.Any())
            {
                var multiPoints = inklist.Elements(_adobeXfdf + "gesture");
                if (multiPoints != null && multiPoints.Any())
                {
                    foreach (var attributeValue in multiPoints)
                    {
                        attributeValue.SetValue(semiColumnSeparatedPoints(attributeValue.Value, isClockWise, page));
                    }
                }
            }

            var vertices = annot.Elements(_adobeXfdf + "vertices");
            if (vertices != null && vertices.Any())
            {
                foreach (var attributeValue in vertices)
                {
                    attributeValue.SetValue(semiColumnSeparatedPoints(attributeValue.Value, isClockWise, page));
                }
            }

            var popupNodes = annot.Elements(_adobeXfdf + "popup");
            if (popupNodes != null && popupNodes.Any())
            {
                foreach (var attributeValue in popupNodes)
                {
                    rotateMultiPointAttribute(attributeValue, "rect", isClockWise, page);
                }
            }

            var apreference = annot.Elements(_adobeXfdf + "apref");
            if (apreference != null && apreference.Any())
            {
                foreach (var attributeValue in apreference)
                {
                    var y = attributeValue.Attribute("y")?.Value;
                    var x = attributeValue.Attribute("x")?.Value;
                    if (!string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y))
                    {
                        // The two attributes are rotated as one point and written back from the
                        // "x,y" string that processPoint returns; if either fails to parse, both
                        // stay as they were.
                        var point = processPoint(new string[] { x, y }, isClockWise, page);
                        if (point != null)
                        {
                            var splitPoint = point.Split(',');
                            attributeValue.SetAttributeValue("y", splitPoint[1]);
                            attributeValue.SetAttributeValue("x", splitPoint[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts either an "x,y;x,y" list or a flat "x,y,x,y" list and returns the rotated text
        /// in the same separator style. Pairs that are not exactly two values, or that fail to
        /// parse, are dropped. Example, clockwise with length 800: "10,20;30,40" becomes
        /// "20,790;40,770". A flat list with an odd count returns null.
        /// </summary>
        string semiColumnSeparatedPoints(string pointsList, bool? isClockWise, int page)
        {
            if (pointsList.Contains(';'))
            {
                var snapshotPoints = pointsList.Split(';');
                if (snapshotPoints.Any())
                {
                    List<string> rotatedPoints = new List<string>();
                    foreach (var points in snapshotPoints)
                    {
                        var point = points.Split(',');
                        if (point.Length == 2)
                        {
                            var newPoint = processPoint(new string[] { point[0], point[1] }, isClockWise, page);
                            if (!string.IsNullOrEmpty(newPoint))
                                rotatedPoints.Add(newPoint);
                        }
                    }
                    return string.Join(";", rotatedPoints);
                }
            }
            else
            {
                var snapshotPoints = pointsList.Split(',');
                if (snapshotPoints.Length % 2 == 0)
                {
                    List<string> rotatedPoints = new List<string>();
                    for (int i = 0; i < snapshotPoints.Length; i += 2)
                    {
                        var newPoint = processPoint(new string[] { snapshotPoints[i], snapshotPoints[i + 1] }, isClockWise, page);
                        if (!string.IsNullOrEmpty(newPoint))
                            rotatedPoints.Add(newPoint);
                    }
                    return string.Join(",", rotatedPoints);
                }
            }
            return null;
        }

        /// <summary>
        /// The attribute must hold an even number of comma-separated values; otherwise, or when it
        /// is absent or empty, it is left unchanged. Example, clockwise with length 800: rect
        /// "100,200,300,400" becomes "200,700,400,500". Pairs that fail to parse are dropped from
        /// the result.
        /// </summary>
        void rotateMultiPointAttribute(XElement annot, string attributeName, bool? isClockWise, int page)
        {
            var multiPoint = annot.Attribute(attributeName)?.Value;
            if (!string.IsNullOrEmpty(multiPoint))
            {
                var points = multiPoint.Split(',');
                if (points.Length % 2 == 0)
                {
                    List<string> rotatedPoints = new List<string>();
                    for (int i = 0; i < points.Length; i += 2)
                    {
                        var newPoint = processPoint(new string[] { points[i], points[i + 1] }, isClockWise, page);
                        if (!string.IsNullOrEmpty(newPoint))
                            rotatedPoints.Add(newPoint);
                    }

                    annot.SetAttributeValue(attributeName, string.Join(",", rotatedPoints));
                }
            }
        }

        /// <summary>
        /// Expects a single "x,y" value; only the first two comma-separated parts are read, and the
        /// attribute is kept as is if they do not parse.
        /// </summary>
        void rotateSinglePointAttribute(XElement annot, string attributeName, bool? isClockWise, int page)
        {
            var point = annot.Attribute(attributeName)?.Value;
            if (!string.IsNullOrEmpty(point))
            {
                var splitPoint = point.Split(',');
                var updatedPoint = processPoint(splitPoint, isClockWise, page);
                if (!string.IsNullOrEmpty(updatedPoint))
                {
                    annot.SetAttributeValue(attributeName, updatedPoint);
                }
            }
        }

        /// <summary>
        /// Parses both values with the invariant culture and returns the moved point as "x,y", or
        /// null if either fails. With L taken from _lengthByPageRotation, clockwise maps (x,y) to
        /// (y, L−x) and counter-clockwise maps it to (L−y, x). With no direction it mirrors the
        /// point through the page centre as (Width−x, Height−y), taking the Page at list position
        /// page, so the list order must match the XFDF page numbers. Example, 180° on a 600×800
        /// page: (100,200) becomes (500,600).
        /// </summary>
        string processPoint(string[] coordinates, bool? isClockWise, int page)
        {
            if (double.TryParse(coordinates[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double x)
                 && double.TryParse(coordinates[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double y))
            {
                if (isClockWise is bool)
                {
                    if (!(bool)isClockWise)
                    {
                        return string.Format(CultureInfo.InvariantCulture, "{0},{1}", _lengthByPageRotation[page] - y, x);
                    }
                    else
                    {
                        return string.Format(CultureInfo.InvariantCulture, "{0},{1}", y, _lengthByPageRotation[page] - x);
                    }
                }
                else
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0},{1}", _pageInfos[page].Width() - x, _pageInfos[page].Height() - y);
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps the parsed root and its direct annots child; the root must hold annots as an
        /// immediate child in the XFDF namespace for the rotate methods to find any annotations.
        /// </summary>
        void getRawData()
        {
            _rawData = XElement.Parse(_originalXfdf);
            _annotations = _rawData.Element(_adobeXfdf + "annots");
        }

        int processRawDataRotations(XElement annot)
        {
            int page = -1;
            int.TryParse(annot.Attribute("page")?.Value, out page);
            return page;
        }
    }
}
