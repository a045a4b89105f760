/*
 * Represents a mutable axis-aligned rectangle stored as corner, width and height; its edges and
 * four corner points are computed on each read. Static Transform maps a rectangle through an
 * AlnevanMatrix by taking the bounds of its transformed corners. The instance Transform, Offset
 * and Scale overwrite the rectangle in place. Equality and the hash use the four stored numbers.
 */
using System;
using System.Globalization;
using System.Linq;

namespace alnevan.galnelio.geometry
{
    /// <summary>
    /// An axis-aligned rectangle in page or canvas space, X and Y being its top-left corner.
    /// </summary>
    public struct AlnevanRect : IEquatable<AlnevanRect>
    {
        /// <summary>
        /// Stores the numbers as given, with no sorting; a negative width leaves Right less than
        /// Left, and Contains then matches no point.
        /// </summary>
        public AlnevanRect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// The smallest rectangle that holds both points.
        /// </summary>
        public AlnevanRect(AlnevanPoint point1, AlnevanPoint point2)
        {
            // Sorting each axis lets the points be any two opposite corners; (4,1) and (1,3) give
            // X 1, Y 1, width 3 and height 2.
            X = Math.Min(point1.X, point2.X);
            Y = Math.Min(point1.Y, point2.Y);
            Width = Math.Abs(point2.X - point1.X);
            Height = Math.Abs(point2.Y - point1.Y);
        }

        public AlnevanRect(AlnevanPoint location, AlnevanSize size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Left => X;

        public double Top => Y;

        public double Right => X + Width;

        public double Bottom => Y + Height;

        public AlnevanPoint Location => new AlnevanPoint(X, Y);

        public AlnevanSize Size => new AlnevanSize(Width, Height);

        public AlnevanPoint TopLeft => new AlnevanPoint(Left, Top);

        public AlnevanPoint TopRight => new AlnevanPoint(Right, Top);

        public AlnevanPoint BottomLeft => new AlnevanPoint(Left, Bottom);

        public AlnevanPoint BottomRight => new AlnevanPoint(Right, Bottom);

        public static AlnevanRect Empty => new AlnevanRect(0, 0, 0, 0);

        /// <summary>
        /// True only when both sides are zero, so a 0 by 5 rectangle is not empty.
        /// </summary>
        public bool IsEmpty => Width == 0 && Height == 0;

        public bool Contains(double x, double y)
        {
            // Edges are inclusive, so a point on Right or Bottom counts as inside.
            return x >= Left && x <= Right && y >= Top && y <= Bottom;
        }

        public bool Contains(AlnevanPoint point)
        {
            return Contains(point.X, point.Y);
        }

        public bool Contains(AlnevanRect rect)
        {
            return rect.Left >= Left && rect.Right <= Right && rect.Top >= Top && rect.Bottom <= Bottom;
        }

        public void Offset(double offsetX, double offsetY)
        {
            X += offsetX;
            Y += offsetY;
        }

        /// <summary>
        /// Multiplies the width and height; the top-left corner stays.
        /// </summary>
        public void Scale(double scaleX, double scaleY)
        {
            Width *= scaleX;
            Height *= scaleY;
        }

        /// <summary>
        /// The bounding rectangle of the four corners of the rectangle after the matrix is applied.
        /// </summary>
        public static AlnevanRect Transform(AlnevanRect rect, AlnevanMatrix matrix)
        {
            var corners = new[] { rect.TopLeft, rect.TopRight, rect.BottomLeft, rect.BottomRight };
            // Transforms the local corner array in place. All four corners are needed because a
            // rotation can move any one of them to the outer edge.
            matrix.Transform(corners);
            double minX = corners[0].X, maxX = corners[0].X, minY = corners[0].Y, maxY = corners[0].Y;
            foreach (var corner in corners)
            {
                minX = Math.Min(minX, corner.X);
                maxX = Math.Max(maxX, corner.X);
                minY = Math.Min(minY, corner.Y);
                maxY = Math.Max(maxY, corner.Y);
            }

            // Example: (0,0,2,1) turned 90 degrees has corners (0,0), (0,2), (-1,0) and (-1,2),
            // giving (-1,0,1,2). Under a rotation that is not a quarter turn, the box is larger
            // than the rectangle.
            return new AlnevanRect(minX, minY, maxX - minX, maxY - minY);
        }

        public void Transform(AlnevanMatrix matrix)
        {
            this = Transform(this, matrix);
        }

        public static bool operator ==(AlnevanRect rect1, AlnevanRect rect2)
        {
            return rect1.X == rect2.X && rect1.Y == rect2.Y && rect1.Width == rect2.Width && rect1.Height == rect2.Height;
        }

        public static bool operator !=(AlnevanRect rect1, AlnevanRect rect2)
        {
            return !(rect1 == rect2);
        }

        public bool Equals(AlnevanRect other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is AlnevanRect other && this == other;
        }

        public override int GetHashCode()
        {
            return (X, Y, Width, Height).GetHashCode();
        }

        public override string ToString()
        {
            // Prints X,Y,Width,Height in invariant culture, e.g. 0,0,2,1.
            return string.Join(",", new[] { X, Y, Width, Height }.Select(v => v.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
