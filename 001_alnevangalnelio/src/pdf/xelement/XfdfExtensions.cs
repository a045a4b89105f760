using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.color;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.pdf.xelement
{
    public static class XfdfExtensions
    {
        /// <summary>
        /// Returns the factors that map the points' bounding box onto the new width and height. For
        /// example, points spanning 0..50 by 0..20 with a new size of 100×40 give (2, 2). When all
        /// points share an X or a Y, the matching divisor is zero and double division yields
        /// Infinity or NaN rather than an exception.
        /// </summary>
        public static (double, double) GetScale(this IEnumerable<AlnevanPoint> points, double newWidth, double newHeight)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            // Dimensions come from GetBounds, so an empty sequence throws there.
            var (origWidth, origHeight) = points.GetDimensions();
            return (newWidth / origWidth, newHeight / origHeight);
        }

        public static (double, double) GetScale(this IEnumerable<AlnevanPoint> points, AlnevanSize newSize)
        {
            return points.GetScale(newSize.Width, newSize.Height);
        }

        /// <summary>
        /// Width and height of the axis-aligned bounding box, measured as max minus min on each
        /// axis, so both are zero or positive.
        /// </summary>
        public static (double, double) GetDimensions(this IEnumerable<AlnevanPoint> points)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            var (minX, minY, maxX, maxY) = points.GetBounds();
            double width = maxX - minX;
            double height = maxY - minY;
            return (width, height);
        }

        /// <summary>
        /// Each Min/Max call walks the sequence again, so a lazily generated sequence is enumerated
        /// four times and must yield the same points each time. Enumerable.Min and Max throw
        /// InvalidOperationException on an empty sequence.
        /// </summary>
        public static (double, double, double, double) GetBounds(this IEnumerable<AlnevanPoint> points)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);
            return (minX, minY, maxX, maxY);
        }

        /// <summary>
        /// By position the tuple holds minX, minY, maxX, maxY, width and height. The element named
        /// Min therefore carries minX, Max carries minY, X carries maxX and Y carries maxY.
        /// </summary>
        public static (double Min, double Max, double X, double Y, double Width, double Height) GetAllBounds(this IEnumerable<AlnevanPoint> points)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            var (minX, minY, maxX, maxY) = points.GetBounds();
            double width = maxX - minX;
            double height = maxY - minY;
            return (minX, minY, maxX, maxY, width, height);
        }

        /// <summary>
        /// Tests convexity by the sign of the turn at every vertex, taking consecutive triples with
        /// wraparound. Zero cross products from collinear runs are ignored, and the method returns
        /// false as soon as both signs have been seen. Lists of zero, one or two points never
        /// produce mixed signs and return true. For the square (0,0),(1,0),(1,1),(0,1), every
        /// triple gives -1, so it counts as convex.
        /// </summary>
        public static bool IsConvex(this IList<AlnevanPoint> points)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            bool gotNegative = false;
            bool gotPositive = false;
            int count = points.Count;
            for (int i = 0; i < count; i++)
            {
                // j and k wrap with modulo so that the turns at the last two vertices, which pair
                // with the first, are included.
                var j = (i + 1) % count;
                var k = (j + 1) % count;
                double crossProductLength = points[i].CrossProductLength(points[j], points[k]);
                if (crossProductLength < 0)
                {
                    gotNegative = true;
                }
                else if (crossProductLength > 0)
                {
                    gotPositive = true;
                }

                if (gotNegative && gotPositive)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the z component of the 2D cross product of the vectors b→a and b→c, i.e. the
        /// signed turn at b. For a=(0,0), b=(1,0), c=(1,1) it is (-1)(1) - (0)(0) = -1. Zero means
        /// the three points are collinear.
        /// </summary>
        public static double CrossProductLength(this AlnevanPoint a, AlnevanPoint b, AlnevanPoint c)
        {
            double bax = a.X - b.X;
            double bay = a.Y - b.Y;
            double bcx = c.X - b.X;
            double bcy = c.Y - b.Y;
            return (bax * bcy) - (bay * bcx);
        }

        /// <summary>
        /// Runs an even-odd ray test: each polygon edge crossed by the horizontal line through
        /// testPoint, left of it, flips inside. j trails i, so the first pass uses the closing edge
        /// from the last vertex to the first, and the list need not repeat its first point. An
        /// empty list leaves the loop unrun and returns false.
        /// </summary>
        public static bool IsPointInPolygon(this IList<AlnevanPoint> points, AlnevanPoint testPoint)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            bool inside = false;
            int j = points.Count - 1;

            for (int i = 0; i < points.Count; i++)
            {
                // Check if the point is on either side of the line segment (including endpoints)
                if (((points[i].Y < testPoint.Y && points[j].Y >= testPoint.Y) ||
                     (points[j].Y < testPoint.Y && points[i].Y >= testPoint.Y)))
                {
                    // Finds the X where edge i–j meets the line y = testPoint.Y by linear
                    // interpolation. The enclosing test puts one endpoint strictly below
                    // testPoint.Y and the other at or above it, so the two Y values differ and the
                    // divisor is never zero. The same half-open rule keeps a vertex shared by two
                    // edges from being counted twice.
                    if (points[i].X + (testPoint.Y - points[i].Y) /
                        (points[j].Y - points[i].Y) * (points[j].X - points[i].X) < testPoint.X)
                    {
                        inside = !inside;
                    }
                }
                j = i;
            }

            return inside;
        }

        /// <summary>
        /// Computes area by the trapezoid form of the shoelace formula: it sums
        /// (x[i+1]-x[i])·(y[i+1]+y[i]) over the closed ring and halves the absolute value, so
        /// clockwise and counter-clockwise order give the same result. For the unit square
        /// (0,0),(1,0),(1,1),(0,1), the terms are 0, 0, -2, 0, giving |-2|/2 = 1. An empty list
        /// throws on points[0].
        /// </summary>
        public static double GetArea(this IList<AlnevanPoint> points)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            List<AlnevanPoint> workingList;
            // The pairwise sum needs a closed ring, so the first point is appended when the last
            // one differs. The collection initializer adds it after copying points. Both branches
            // copy, so the caller's list is not modified.
            if (points[0] != points[points.Count - 1])
            {
                workingList = new List<AlnevanPoint>(points)  {points[0]} ;
            }
            else
            {
                workingList = points.ToList();
            }

            // Take(Count - 1) stops one short so that workingList[i + 1] stays in range. The index
            // i from Select matches p's position in workingList.
            var sum = workingList.Take(workingList.Count - 1)
                .Select((p, i) => (workingList[i + 1].X - p.X) * (workingList[i + 1].Y + p.Y))
                .Sum();

            return Math.Abs(sum / 2.0);
        }

        /// <summary>
        /// Parses with NumberStyles.Number in the invariant culture. This accepts a decimal point,
        /// thousands separators and a leading or trailing sign, but no exponent: "1,000.5" gives
        /// 1000.5, while "1e3", null or an empty string give -1. A real -1 in the input looks the
        /// same as a failed parse.
        /// </summary>
        public static double ToDoubleOrNeg(this string input)
        {
            if (double.TryParse(input, NumberStyles.Number, CultureInfo.InvariantCulture, out double result))
            {
                return result;
            }
            else
            {
                return -1;
            }
        }

        public static double ToDouble(this string input)
        {
            if (double.TryParse(input, NumberStyles.Number, CultureInfo.InvariantCulture, out double result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Splits on commas and converts each piece with Convert.ToInt32 in the current culture. An
        /// empty piece, such as the middle of "1,,2", or a non-integer throws FormatException
        /// instead of being skipped. Null or whitespace input returns an empty array.
        /// </summary>
        public static int[] ToIntArray(this string input)
        {
            if (!string.IsNullOrWhiteSpace(input))
            {
                return Array.ConvertAll(input.Split(','), Convert.ToInt32);
            }

            return new int[] { };
        }

        public static double[] ToDoubleArray(this string input)
        {
            if (!string.IsNullOrWhiteSpace(input))
            {
                return Array.ConvertAll(input.Split(','), InvariantConvertStringToDouble);
            }

            return new double[] { };
        }

        /// <summary>
        /// Order is Left, Top, Right, Bottom; ToXfdfDoubleArrayString and ToXfdfRect index into it
        /// by that order.
        /// </summary>
        public static double[] ToDoubleArray(this AlnevanRect input)
        {
            return new double[] { input.Left, input.Top, input.Right, input.Bottom };
        }

        public static double InvariantConvertStringToDouble(string input)
        {
            return Convert.ToDouble(input, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Flattens "x,y;x,y" into one array, e.g. "1,2;3.5,4" becomes [1, 2, 3.5, 4]. Piece
        /// lengths are not checked, so a piece with one or three numbers shifts every later
        /// coordinate. Each value goes through double.Parse, so an empty piece, from an empty
        /// string or a trailing ';', throws FormatException.
        /// </summary>
        public static double[] FromCoordPairsToDoubleArray(this string input)
        {
            var splitPoints = new List<double>();
            var points = input.Split(';');

            if (points.Length == 0)
            {
                return new double[0];
            }

            foreach (var point in points)
            {
                var splitCoordinates = point.Split(',');
                splitPoints.AddRange(splitCoordinates.Select(coordinate => double.Parse(coordinate, CultureInfo.InvariantCulture)));
            }

            return splitPoints.ToArray();
        }

        /// <summary>
        /// Returns default(TStruct) for null or whitespace. Otherwise it parses the comma-separated
        /// numbers and hands the array to function, which decides how many values it reads.
        /// </summary>
        public static TStruct ToStruct<TStruct>(this string points, Func<double[], TStruct> function) where TStruct : struct
        {
            var pointArray = new TStruct();
            if (!string.IsNullOrWhiteSpace(points))
            {
                pointArray = ToDoubleArray(points).ToStruct(function);
            }
            return pointArray;
        }

        /// <summary>
        /// Writes the rect as left,bottom,right,top, with four decimals each.
        /// </summary>
        public static string ToXfdfRectString(this AlnevanRect xfdfRect)
        {
            return $"{xfdfRect.Left.ToXfdfPointValueString()},{xfdfRect.Bottom.ToXfdfPointValueString()},{xfdfRect.Right.ToXfdfPointValueString()},{xfdfRect.Top.ToXfdfPointValueString()}";
        }

        /// <summary>
        /// Prints fixed-point with four decimals in the invariant culture, so 1.5 becomes "1.5000"
        /// and 0.123456 becomes "0.1235"; finer detail is lost on a round trip.
        /// </summary>
        public static string ToXfdfPointValueString(this double value)
        {
            return value.ToString("F4", CultureInfo.InvariantCulture);
        }

        public static TStruct ToStruct<TStruct>(this double[] doubles, Func<double[], TStruct> function) where TStruct : struct
        {
            return function(doubles);
        }

        /// <summary>
        /// True only for a zero-size rect at the origin; a zero-size rect elsewhere returns false.
        /// The body is the same as IsRectAllZeros.
        /// </summary>
        public static bool IsAllZeros(this AlnevanRect rect)
        {
            return rect.X == 0 && rect.Y == 0 && rect.Width == 0 && rect.Height == 0;
        }

        /// <summary>
        /// Returns just two opposite corners, TopLeft then BottomRight, not all four.
        /// </summary>
        public static AlnevanPoint[] ToPoints(this AlnevanRect rect)
        {
            return new[] {  rect.TopLeft, rect.BottomRight};
        }
        /// <summary>
        /// For example, Left 10, Top 20, Width 100 and Height 40 give (60, 40).
        /// </summary>
        public static AlnevanPoint CenterPoint(this AlnevanRect rect)
        {
            return new AlnevanPoint(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }
        /// <summary>
        /// Mirrors Y against the page height and keeps X; on a 792-high page, y = 700 becomes 92.
        /// The flip is its own inverse, which is why ToXfdfPoint has the same body.
        /// </summary>
        public static AlnevanPoint FromXfdfToCanvasPoint(this AlnevanPoint point, AlnevanSize pageSize)
        {
            return new AlnevanPoint(point.X, pageSize.Height - point.Y);
        }

        /// <summary>
        /// Moves the point into the frame whose origin is (canvasRect.X, canvasRect.Y).
        /// </summary>
        public static AlnevanPoint FromCanvasToContentPoint(this AlnevanPoint point, AlnevanRect canvasRect)
        {
            return new AlnevanPoint(point.X - canvasRect.X, point.Y - canvasRect.Y);
        }

        /// <summary>
        /// Combines the flip and the offset: on a 792-high page with canvasRect at (10, 50), (100,
        /// 700) becomes (90, 792 - 700 - 50) = (90, 42). FromContentToXfdfVertexString reverses
        /// this.
        /// </summary>
        public static AlnevanPoint FromXfdfToContentPoint(this AlnevanPoint point, AlnevanSize pageSize, AlnevanRect canvasRect)
        {
            return new AlnevanPoint(point.X - canvasRect.X, pageSize.Height - point.Y - canvasRect.Y);
        }

        public static AlnevanPoint[] FromXfdfToCanvasPoints(this AlnevanPoint[] points, AlnevanSize pageSize)
        {
            return points.Select(p => new AlnevanPoint(p.X, pageSize.Height - p.Y)).ToArray()  ;
        }

        public static AlnevanPoint[] FromCanvasToContentPoints(this AlnevanPoint[] points, AlnevanRect canvasRect)
        {
            return points.Select(p => new AlnevanPoint(p.X - canvasRect.X, p.Y - canvasRect.Y)).ToArray()  ;
        }

        /// <summary>
        /// Same arithmetic as FromXfdfToContentPoint; contentRect is used exactly as canvasRect is
        /// elsewhere.
        /// </summary>
        public static AlnevanPoint[] FromXfdfToContentPoints(this AlnevanPoint[] points, AlnevanSize pageSize, AlnevanRect contentRect)
        {
            return points.Select(p => new AlnevanPoint(p.X - contentRect.X, pageSize.Height - p.Y - contentRect.Y)).ToArray()  ;
        }

        public static List<AlnevanPoint> FromXfdfToContentPoints(this List<AlnevanPoint> points, AlnevanSize pageSize, AlnevanRect canvasRect)
        {
            return points.Select(p => new AlnevanPoint(p.X - canvasRect.X, pageSize.Height - p.Y - canvasRect.Y)).ToList();
        }

        /// <summary>
        /// Parses "x,y;x,y" into points from the first two numbers of each piece and drops any
        /// extra numbers. A piece with fewer than two numbers, such as the empty one after a
        /// trailing ';', makes c[0] or c[1] throw IndexOutOfRangeException.
        /// </summary>
        public static List<AlnevanPoint> FromSemiColonSeparatedVerticesToPoints(this string vertices)
        {
            return vertices.Split(';').Select(p =>
                            p.ToDoubleArray()).Select(c => new AlnevanPoint(c[0], c[1])).ToList();
        }

        /// <summary>
        /// Joins each quad's own comma string with commas, so the result is one flat list of
        /// numbers with no marker between quads. An empty list yields "".
        /// </summary>
        public static string ToCommaSeparatedString(this List<AnnotationQuad> quads)
        {
            var sb = new StringBuilder();
            bool isFirst = true;
            foreach (var quad in quads)
            {
                if (isFirst)
                {
                    isFirst = false;
                    sb.Append(quad.ToCommaSeparatedString());
                    continue;
                }
                sb.Append( "," + quad.ToCommaSeparatedString());
            }
            return sb.ToString();
        }

        public static string ToCommaSeparatedString(this AnnotationQuad quad)
        {
            var sb = new StringBuilder();
            bool isFirst = true;
            foreach (var value in quad.ToDoubleArray())
            {
                if (isFirst)
                {
                    isFirst = false;
                    sb.Append(value.ToXfdfPointValueString());
                    continue;
                }
                sb.Append("," + value.ToXfdfPointValueString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Concatenates each quad's points into one array, keeping sequence order.
        /// </summary>
        public static AlnevanPoint[] ToPointArray(this IEnumerable<AnnotationQuad> quads)
        {
            var points = new List<AlnevanPoint>();
            foreach (var quad in quads)
            {
                points.AddRange(quad.ToPointArray());
            }
            return points.ToArray();
        }

        /// <summary>
        /// Uses the same layout as the quad overload: four-decimal values separated by commas, and
        /// "" for an empty array.
        /// </summary>
        public static string ToCommaSeparatedString(this double[] values)
        {
            var sb = new StringBuilder();
            bool isFirst = true;
            foreach (var value in values)
            {
                if (isFirst)
                {
                    isFirst = false;
                    sb.Append(value.ToXfdfPointValueString());
                    continue;
                }
                sb.Append("," + value.ToXfdfPointValueString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes points as a flat x,y,x,y list, e.g. (1,2),(3,4) becomes
        /// "1.0000,2.0000,3.0000,4.0000". FromCommaSeparatedVerticesToPoints reads this layout
        /// back.
        /// </summary>
        public static string ToCommaSeparatedString(this IEnumerable<AlnevanPoint> values)
        {
            var sb = new StringBuilder();
            var isFirst = true;
            foreach (var point in values)
            {
                if (isFirst)
                {
                    isFirst = false;
                    sb.Append($"{point.X.ToXfdfPointValueString()},{point.Y.ToXfdfPointValueString()}");
                    continue;
                }
                sb.Append($",{point.X.ToXfdfPointValueString()},{point.Y.ToXfdfPointValueString()}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads a flat x,y,x,y list two values at a time. An odd count makes doubleArray[i + 1]
        /// throw IndexOutOfRangeException on the last step, and blank input gives an empty list.
        /// </summary>
        public static List<AlnevanPoint> FromCommaSeparatedVerticesToPoints(this string vertices)
        {
            var doubleArray = vertices.ToDoubleArray();
            var face = new List<AlnevanPoint>();
            for (int i = 0; i < doubleArray.Length; i += 2)
            {
                face.Add(new AlnevanPoint(doubleArray[i], doubleArray[i + 1]));
            }

            return face;
        }

        /// <summary>
        /// Starts from AlnevanMatrix.Identity and applies the same factor on both axes before
        /// transforming the point.
        /// </summary>
        public static AlnevanPoint Scale(this AlnevanPoint point, double scale)
        {
            var matrix = AlnevanMatrix.Identity;
            matrix.Scale(scale, scale);
            return matrix.Transform(point);
        }

        public static AlnevanRect Scale(this AlnevanRect rect, double scale)
        {
            var matrix = AlnevanMatrix.Identity;
            matrix.Scale(scale, scale);
            return AlnevanRect.Transform(rect, matrix);
        }

        /// <summary>
        /// Blank or null input gives AlnevanPdfColors.Transparent instead of throwing. Other text
        /// goes to ParseHexColor, the reading side of ColorToHexString.
        /// </summary>
        public static AlnevanPdfColor ToColor(this string input)
        {
            if (!string.IsNullOrWhiteSpace(input))
            {
                return AlnevanPdfColor.ParseHexColor(input);
            }

            return AlnevanPdfColors.Transparent;
        }

        public static List<AlnevanPoint> Scale(this List<AlnevanPoint> contentPoints, double scale)
        {
            return contentPoints.Select(p => p.Scale(scale)).ToList();
        }

        public static List<AlnevanPoint> UnScale(this List<AlnevanPoint> contentPoints, double scale)
        {
            return contentPoints.Select(p => p.UnScale(scale)).ToList();
        }

        /// <summary>
        /// Divides by scale via 1.0 / scale, so a scale of 0 gives an infinite factor rather than
        /// an exception.
        /// </summary>
        public static AlnevanRect UnScale(this AlnevanRect rect, double scale)
        {
            var matrix = AlnevanMatrix.Identity;
            matrix.Scale(1.0 / scale, 1.0 / scale);
            return AlnevanRect.Transform(rect, matrix);
        }

        public static AlnevanPoint UnScale(this AlnevanPoint point, double scale)
        {
            var matrix = AlnevanMatrix.Identity;
            matrix.Scale(1.0 / scale, 1.0 / scale);
            return matrix.Transform(point);
        }

        public static AlnevanVector Scale(this AlnevanVector vector, double scale)
        {
            var matrix = AlnevanMatrix.Identity;
            matrix.Scale(scale, scale);
            return matrix.Transform(vector);
        }

        public static AlnevanVector UnScale(this AlnevanVector vector, double scale)
        {
            var matrix = AlnevanMatrix.Identity;
            matrix.Scale(1.0 / scale, 1.0 / scale);
            return matrix.Transform(vector);
        }

        /// <summary>
        /// Passes the size through a vector so the matrix can transform it; 200×100 with scale 2
        /// gives 100×50.
        /// </summary>
        public static AlnevanSize UnScale(this AlnevanSize size, double scale)
        {
            var vec = new AlnevanVector(size.Width, size.Height);
            var matrix = AlnevanMatrix.Identity;
            matrix.Scale(1.0 / scale, 1.0 / scale);
            var unscaledVec = matrix.Transform(vec);
            return new AlnevanSize(unscaledVec.X, unscaledVec.Y);
        }

        public static AlnevanSize Scale(this AlnevanSize size, double scale)
        {
            var vec = new AlnevanVector(size.Width, size.Height);
            var matrix = AlnevanMatrix.Identity;
            matrix.Scale(scale, scale);
            var scaledVec = matrix.Transform(vec);
            return new AlnevanSize(scaledVec.X, scaledVec.Y);
        }

        public static double Scale(this double input, double scale)
        {
            return (input * scale);
        }
        public static double UnScale(this double input, double scale)
        {
            return (input / scale);
        }

        /// <summary>
        /// scale is cast to float before multiplying, so the factor itself is rounded to float
        /// precision.
        /// </summary>
        public static float ScaleF(this float input, double scale)
        {
            return input * (float)scale;
        }
        public static float UnScaleF(this float input, double scale)
        {
            return input / (float)scale;
        }

        public static string ToXfdfDoubleArrayString(this AlnevanRect rect, AlnevanSize pageSize)
        {
            var arr = ToDoubleArray(rect);
            // Flips the Y values of the corners and then writes them as left, bottom, right, top.
            // Which corner ends up as Top depends on how AlnevanRect orders the two points.
            return new AlnevanRect(new AlnevanPoint(arr[0], pageSize.Height - arr[1]), new AlnevanPoint(arr[2], pageSize.Height - arr[3])).ToDoubleArrayString();
        }

        public static string ToDoubleArrayString(this AlnevanRect xfdfRect)
        {
            return $"{xfdfRect.Left.ToXfdfPointValueString()},{xfdfRect.Bottom.ToXfdfPointValueString()},{xfdfRect.Right.ToXfdfPointValueString()},{xfdfRect.Top.ToXfdfPointValueString()}";
        }

        /// <summary>
        /// Applies the same corner flip as ToXfdfDoubleArrayString but returns the rect. On a
        /// 792-high page, Top 92 and Bottom 192 become Y values 700 and 600.
        /// </summary>
        public static AlnevanRect ToXfdfRect(this AlnevanRect rect, AlnevanSize pageSize)
        {
            var arr = ToDoubleArray(rect);
            return new AlnevanRect(new AlnevanPoint(arr[0], pageSize.Height - arr[1]), new AlnevanPoint(arr[2], pageSize.Height - arr[3]));
        }

        public static AlnevanPoint ToXfdfPoint(this AlnevanPoint point, AlnevanSize pageSize)
        {
            return new AlnevanPoint(point.X, pageSize.Height - point.Y);
        }

        /// <summary>
        /// Divides each canvas point by scale before flipping it, so pageSize must be in unscaled
        /// units. Pairs are joined with ';' and X,Y with ','. With scale 2 on a 792-high page,
        /// (200, 100) becomes (100, 50) and then "100.0000,742.0000".
        /// FromSemiColonSeparatedVerticesToPoints reads this layout.
        /// </summary>
        public static string FromCanvasToXfdfVertexString(this List<AlnevanPoint> points, double scale, AlnevanSize pageSize)
        {
            var sb = new StringBuilder();
            bool isfirst = true;
            foreach (var alnevanPoint in points)
            {
                var p = alnevanPoint.UnScale(scale).ToXfdfPoint(pageSize);
                if (isfirst)
                {
                    sb.Append($"{p.X.ToXfdfPointValueString()},{p.Y.ToXfdfPointValueString()}");
                    isfirst = false;
                }
                else
                {
                    sb.Append($";{p.X.ToXfdfPointValueString()},{p.Y.ToXfdfPointValueString()}");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Applies the same conversion as FromCanvasToXfdfVertexString, but every separator is a
        /// comma, giving a flat x,y,x,y list.
        /// </summary>
        public static string FromCanvasToXfdfCalloutString(this List<AlnevanPoint> points, double scale, AlnevanSize pageSize)
        {
            var sb = new StringBuilder();
            bool isfirst = true;
            foreach (var alnevanPoint in points)
            {
                var p = alnevanPoint.UnScale(scale).ToXfdfPoint(pageSize);
                if (isfirst)
                {
                    sb.Append($"{p.X.ToXfdfPointValueString()},{p.Y.ToXfdfPointValueString()}");
                    isfirst = false;
                }
                else
                {
                    sb.Append($",{p.X.ToXfdfPointValueString()},{p.Y.ToXfdfPointValueString()}");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reverses FromXfdfToContentPoints by adding the canvas rect origin back and then flipping
        /// Y. With the numbers above, (90, 42) becomes (100, 92) and then "100.0000,700.0000";
        /// pairs are joined with ';'.
        /// </summary>
        public static string FromContentToXfdfVertexString(this List<AlnevanPoint> points, AlnevanSize pageSize, AlnevanRect canvasRect)
        {
            StringBuilder sb = new StringBuilder();
            bool isfirst = true;
            foreach (var point in points)
            {
                var p = new AlnevanPoint(point.X + canvasRect.X, point.Y + canvasRect.Y).ToXfdfPoint(pageSize);
                if (isfirst)
                {
                    sb.Append($"{p.X.ToXfdfPointValueString()},{p.Y.ToXfdfPointValueString()}");
                    isfirst = false;
                }
                else
                {
                    sb.Append($";{p.X.ToXfdfPointValueString()},{p.Y.ToXfdfPointValueString()}");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Comma-only variant of FromContentToXfdfVertexString.
        /// </summary>
        public static string FromContentToXfdfCalloutString(this List<AlnevanPoint> points, AlnevanSize pageSize, AlnevanRect canvasRect)
        {
            var sb = new StringBuilder();
            bool isfirst = true;
            foreach (var point in points)
            {
                var p = new AlnevanPoint(point.X + canvasRect.X, point.Y + canvasRect.Y).ToXfdfPoint(pageSize);
                if (isfirst)
                {
                    sb.Append($"{p.X.ToXfdfPointValueString()},{p.Y.ToXfdfPointValueString()}");
                    isfirst = false;
                }
                else
                {
                    sb.Append($",{p.X.ToXfdfPointValueString()},{p.Y.ToXfdfPointValueString()}");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the same ';'-between-pairs layout as the vertex writers above, without any
        /// scaling, offset or flip.
        /// </summary>
        public static string ToVertexString(this List<AlnevanPoint> points)
        {
            var sb = new StringBuilder();
            var isfirst = true;
            foreach (var point in points)
            {
                if (isfirst)
                {
                    sb.Append($"{point.X.ToXfdfPointValueString()},{point.Y.ToXfdfPointValueString()}");
                    isfirst = false;
                }
                else
                {
                    sb.Append($";{point.X.ToXfdfPointValueString()},{point.Y.ToXfdfPointValueString()}");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes a flat comma-only list of X,Y pairs without any coordinate conversion.
        /// </summary>
        public static string ToCalloutString(this List<AlnevanPoint> points)
        {
            var sb = new StringBuilder();
            var isfirst = true;
            foreach (var point in points)
            {
                if (isfirst)
                {
                    sb.Append($"{point.X.ToXfdfPointValueString()},{point.Y.ToXfdfPointValueString()}");
                    isfirst = false;
                }
                else
                {
                    sb.Append($",{point.X.ToXfdfPointValueString()},{point.Y.ToXfdfPointValueString()}");
                }
            }
            return sb.ToString();
        }

        public static bool IsRectAllZeros(this AlnevanRect rect)
        {
            return rect.X == 0 && rect.Y == 0 && rect.Width == 0 && rect.Height == 0;
        }
        /// <summary>
        /// Reads the clock, so each call gives the current UTC time as "D:" plus digits from year
        /// to second. The uppercase Z is not a custom format specifier and is copied as a literal.
        /// </summary>
        public static string GetDateTimeString()
        {
            return "D:" + DateTime.UtcNow.ToString("yyyyMMddHHmmssZ", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// ToUniversalTime treats a DateTime of Unspecified kind as local time, so such values are
        /// shifted by the local offset before formatting.
        /// </summary>
        public static string GetXfDfDateTimeString(this DateTime dt)
        {
            return "D:" + dt.ToUniversalTime().ToString("yyyyMMddHHmmssZ", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Accepts exactly "yyyyMMddHHmmss" followed by a literal Z, with or without the "D:"
        /// prefix. Other forms, such as offsets or shortened dates, give null, and null input
        /// throws on StartsWith. DateTimeStyles.None applies no conversion, so the parsed clock
        /// values come back as written.
        /// </summary>
        public static DateTime? ParseXfDfDateTimeString(this string dt)
        {
            if (dt.StartsWith("D:"))
            {
                dt = dt.Substring(2);
            }

            string format = "yyyyMMddHHmmssZ";
            if (DateTime.TryParseExact(dt, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Wraps value.ToString() in double quotes without escaping quotes already inside it. A
        /// null reference-type value throws.
        /// </summary>
        public static string EnQuoute<T>(this T value)
        {
            return "\"" + value.ToString() + "\"";
        }

        /// <summary>
        /// Writes two uppercase hex digits per channel and no alpha, e.g. R 255, G 128, B 0 becomes
        /// "#FF8000".
        /// </summary>
        public static string ColorToHexString(this AlnevanPdfColor c)
        {
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }
    }
}
