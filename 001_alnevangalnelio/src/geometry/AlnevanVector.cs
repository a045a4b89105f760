/*
 * Represents a mutable 2D displacement with sum, difference, negation and scalar operators.
 * Multiplying by a matrix goes through AlnevanMatrix.Transform, which leaves out the offsets, so a
 * translation never shifts a vector. Explicit conversions turn it into a point with the same
 * coordinates or into a size with absolute sides.
 */
using System;
using System.Globalization;

namespace alnevan.galnelio.geometry
{
    /// <summary>
    /// A displacement in page or canvas space.
    /// </summary>
    public struct AlnevanVector : IEquatable<AlnevanVector>
    {
        public AlnevanVector(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Length => Math.Sqrt(X * X + Y * Y);

        /// <summary>
        /// Skips the square root, for comparing lengths where only their order matters.
        /// </summary>
        public double LengthSquared => X * X + Y * Y;

        public void Normalize()
        {
            // Example: (3,4) has length 5 and becomes (0.6,0.8). A zero vector has length 0, and
            // 0/0 in double gives NaN for both coordinates rather than an exception.
            var length = Length;
            X /= length;
            Y /= length;
        }

        public static AlnevanVector operator +(AlnevanVector vector1, AlnevanVector vector2)
        {
            return new AlnevanVector(vector1.X + vector2.X, vector1.Y + vector2.Y);
        }

        public static AlnevanVector operator -(AlnevanVector vector1, AlnevanVector vector2)
        {
            return new AlnevanVector(vector1.X - vector2.X, vector1.Y - vector2.Y);
        }

        public static AlnevanVector operator -(AlnevanVector vector)
        {
            return new AlnevanVector(-vector.X, -vector.Y);
        }

        public static AlnevanVector operator *(AlnevanVector vector, double scalar)
        {
            return new AlnevanVector(vector.X * scalar, vector.Y * scalar);
        }

        public static AlnevanVector operator *(double scalar, AlnevanVector vector)
        {
            // Delegates so that scalar times vector and vector times scalar give the same result.
            return vector * scalar;
        }

        public static AlnevanVector operator /(AlnevanVector vector, double scalar)
        {
            // Division by zero follows double rules: no exception, but infinity or NaN in each
            // coordinate.
            return new AlnevanVector(vector.X / scalar, vector.Y / scalar);
        }

        public static AlnevanVector operator *(AlnevanVector vector, AlnevanMatrix matrix)
        {
            return matrix.Transform(vector);
        }

        public static explicit operator AlnevanPoint(AlnevanVector vector)
        {
            return new AlnevanPoint(vector.X, vector.Y);
        }

        public static explicit operator AlnevanSize(AlnevanVector vector)
        {
            // Absolute values keep the size non-negative; (-2,3) becomes 2 by 3.
            return new AlnevanSize(Math.Abs(vector.X), Math.Abs(vector.Y));
        }

        public static bool operator ==(AlnevanVector vector1, AlnevanVector vector2)
        {
            return vector1.X == vector2.X && vector1.Y == vector2.Y;
        }

        public static bool operator !=(AlnevanVector vector1, AlnevanVector vector2)
        {
            return !(vector1 == vector2);
        }

        public bool Equals(AlnevanVector other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is AlnevanVector other && this == other;
        }

        public override int GetHashCode()
        {
            return (X, Y).GetHashCode();
        }

        public override string ToString()
        {
            return X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture);
        }
    }
}
