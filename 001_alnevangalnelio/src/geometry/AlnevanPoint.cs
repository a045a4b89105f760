/*
 * Represents a mutable 2D position whose operators keep points and displacements apart. Adding or
 * subtracting a vector moves a point, and subtracting two points gives the vector between them.
 * Multiplying by a matrix goes through AlnevanMatrix.Transform and so applies the offsets.
 * Equality compares both coordinates exactly.
 */
using System;
using System.Globalization;

namespace alnevan.galnelio.geometry
{
    /// <summary>
    /// A point in page or canvas space.
    /// </summary>
    public struct AlnevanPoint : IEquatable<AlnevanPoint>
    {
        public AlnevanPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public void Offset(double offsetX, double offsetY)
        {
            X += offsetX;
            Y += offsetY;
        }

        public static AlnevanPoint operator +(AlnevanPoint point, AlnevanVector vector)
        {
            return new AlnevanPoint(point.X + vector.X, point.Y + vector.Y);
        }

        public static AlnevanPoint operator -(AlnevanPoint point, AlnevanVector vector)
        {
            return new AlnevanPoint(point.X - vector.X, point.Y - vector.Y);
        }

        /// <summary>
        /// The vector runs from point2 to point1; (5,3) minus (2,1) is (3,2).
        /// </summary>
        public static AlnevanVector operator -(AlnevanPoint point1, AlnevanPoint point2)
        {
            return new AlnevanVector(point1.X - point2.X, point1.Y - point2.Y);
        }

        public static AlnevanPoint operator *(AlnevanPoint point, AlnevanMatrix matrix)
        {
            return matrix.Transform(point);
        }

        public static explicit operator AlnevanVector(AlnevanPoint point)
        {
            return new AlnevanVector(point.X, point.Y);
        }

        public static bool operator ==(AlnevanPoint point1, AlnevanPoint point2)
        {
            return point1.X == point2.X && point1.Y == point2.Y;
        }

        public static bool operator !=(AlnevanPoint point1, AlnevanPoint point2)
        {
            return !(point1 == point2);
        }

        public bool Equals(AlnevanPoint other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is AlnevanPoint other && this == other;
        }

        public override int GetHashCode()
        {
            return (X, Y).GetHashCode();
        }

        public override string ToString()
        {
            // Invariant culture keeps the decimal point a dot whatever the current culture,
            // leaving the comma free as the separator, so (1.5, 2) prints as 1.5,2.
            return X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture);
        }
    }
}
