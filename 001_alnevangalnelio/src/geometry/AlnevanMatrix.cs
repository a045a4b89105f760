/*
 * Models a 2D affine transform as a mutable struct whose six numbers map a point by row-vector
 * multiplication. Multiply composes two transforms, with the left one applied first. The Append,
 * Prepend, Rotate and Scale methods overwrite this in place with such a product, and Translate
 * adds to the offsets directly. Points, rectangles and vectors in the same namespace transform
 * through it; points take the offsets and vectors do not.
 */
using System;

namespace alnevan.galnelio.geometry
{
    /// <summary>
    /// A 3x3 affine matrix for row vectors: x' = x * M11 + y * M21 + OffsetX, y' = x * M12 + y * M22 + OffsetY.
    /// The Rotate, Scale and Translate methods append the new transform (applied after this one); the
    /// Prepend forms apply it before.
    /// </summary>
    public struct AlnevanMatrix : IEquatable<AlnevanMatrix>
    {
        /// <summary>
        /// default(AlnevanMatrix) has all six numbers zero, not the identity, so a field left unset
        /// maps every point to the origin and has no inverse; start from Identity instead.
        /// </summary>
        public AlnevanMatrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
        {
            M11 = m11;
            M12 = m12;
            M21 = m21;
            M22 = m22;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        public double M11 { get; set; }

        public double M12 { get; set; }

        public double M21 { get; set; }

        public double M22 { get; set; }

        public double OffsetX { get; set; }

        public double OffsetY { get; set; }

        public static AlnevanMatrix Identity => new AlnevanMatrix(1, 0, 0, 1, 0, 0);

        public bool IsIdentity => this == Identity;

        public double Determinant => M11 * M22 - M12 * M21;

        public bool HasInverse => Determinant != 0;

        public static AlnevanMatrix Multiply(AlnevanMatrix trans1, AlnevanMatrix trans2)
        {
            // Row-vector product: a point goes through trans1 and then trans2. Example: trans1
            // translating by (5,0) and trans2 scaling by 2 give offsets (10,0), so (1,0) ends at
            // (12,0).
            return new AlnevanMatrix(
                trans1.M11 * trans2.M11 + trans1.M12 * trans2.M21,
                trans1.M11 * trans2.M12 + trans1.M12 * trans2.M22,
                trans1.M21 * trans2.M11 + trans1.M22 * trans2.M21,
                trans1.M21 * trans2.M12 + trans1.M22 * trans2.M22,
                trans1.OffsetX * trans2.M11 + trans1.OffsetY * trans2.M21 + trans2.OffsetX,
                trans1.OffsetX * trans2.M12 + trans1.OffsetY * trans2.M22 + trans2.OffsetY);
        }

        public static AlnevanMatrix operator *(AlnevanMatrix trans1, AlnevanMatrix trans2)
        {
            return Multiply(trans1, trans2);
        }

        public void Append(AlnevanMatrix matrix)
        {
            // Assigning to this is allowed in a struct method; when called on a copy, such as one
            // read from a property, only the copy changes.
            this = Multiply(this, matrix);
        }

        public void Prepend(AlnevanMatrix matrix)
        {
            this = Multiply(matrix, this);
        }

        /// <summary>
        /// Rotation by the angle in degrees about the origin.
        /// </summary>
        private static AlnevanMatrix CreateRotation(double angle)
        {
            // The remainder keeps the sign of the angle, so -90 stays -90 and 450 becomes 90.
            var radians = (angle % 360.0) * Math.PI / 180.0;
            var cos = Math.Cos(radians);
            var sin = Math.Sin(radians);
            // Snap quarter turns to exact values so page rotations keep whole coordinates.
            if (Math.Abs(cos) < 1e-12) cos = 0;
            if (Math.Abs(sin) < 1e-12) sin = 0;
            // At 90 degrees this is (0, 1, -1, 0), so (1,0) maps to (0,1). After the snapping,
            // Rotate(90) then Rotate(-90) gives exactly Identity.
            return new AlnevanMatrix(cos, sin, -sin, cos, 0, 0);
        }

        public void Rotate(double angle)
        {
            Append(CreateRotation(angle));
        }

        public void RotatePrepend(double angle)
        {
            Prepend(CreateRotation(angle));
        }

        public void RotateAt(double angle, double centerX, double centerY)
        {
            // Moving the center to the origin, turning, and moving back turns about the center;
            // e.g. RotateAt(90, 1, 1) sends (2,1) to (1,2).
            Translate(-centerX, -centerY);
            Rotate(angle);
            Translate(centerX, centerY);
        }

        public void Scale(double scaleX, double scaleY)
        {
            Append(new AlnevanMatrix(scaleX, 0, 0, scaleY, 0, 0));
        }

        public void ScalePrepend(double scaleX, double scaleY)
        {
            Prepend(new AlnevanMatrix(scaleX, 0, 0, scaleY, 0, 0));
        }

        public void Translate(double offsetX, double offsetY)
        {
            // Adding to the offsets equals appending a pure translation, because the product with
            // (1,0,0,1,dx,dy) leaves the four linear numbers alone and adds dx and dy to the
            // offsets.
            OffsetX += offsetX;
            OffsetY += offsetY;
        }

        public void TranslatePrepend(double offsetX, double offsetY)
        {
            Prepend(new AlnevanMatrix(1, 0, 0, 1, offsetX, offsetY));
        }

        public void Invert()
        {
            var determinant = Determinant;
            // Check HasInverse first when the determinant can be zero, as after a scale by 0.
            if (determinant == 0)
            {
                throw new InvalidOperationException("The matrix is not invertible.");
            }

            // Inverse of the 2x2 part, with offsets chosen so the old offset maps back to the
            // origin; e.g. a scale by 2 with offset (4,0) inverts to a scale by 0.5 with offset
            // (-2,0).
            this = new AlnevanMatrix(
                M22 / determinant,
                -M12 / determinant,
                -M21 / determinant,
                M11 / determinant,
                (M21 * OffsetY - M22 * OffsetX) / determinant,
                (M12 * OffsetX - M11 * OffsetY) / determinant);
        }

        public AlnevanPoint Transform(AlnevanPoint point)
        {
            return new AlnevanPoint(point.X * M11 + point.Y * M21 + OffsetX, point.X * M12 + point.Y * M22 + OffsetY);
        }

        /// <summary>
        /// Transforms the points in place.
        /// </summary>
        public void Transform(AlnevanPoint[] points)
        {
            if (points == null)
            {
                return;
            }

            for (var i = 0; i < points.Length; i++)
            {
                points[i] = Transform(points[i]);
            }
        }

        /// <summary>
        /// A vector has no position, so the offsets do not apply.
        /// </summary>
        public AlnevanVector Transform(AlnevanVector vector)
        {
            return new AlnevanVector(vector.X * M11 + vector.Y * M21, vector.X * M12 + vector.Y * M22);
        }

        public static bool operator ==(AlnevanMatrix matrix1, AlnevanMatrix matrix2)
        {
            // Exact comparison with no tolerance, so a product carrying rounding error is not
            // equal to Identity.
            return matrix1.M11 == matrix2.M11 && matrix1.M12 == matrix2.M12 && matrix1.M21 == matrix2.M21
                && matrix1.M22 == matrix2.M22 && matrix1.OffsetX == matrix2.OffsetX && matrix1.OffsetY == matrix2.OffsetY;
        }

        public static bool operator !=(AlnevanMatrix matrix1, AlnevanMatrix matrix2)
        {
            return !(matrix1 == matrix2);
        }

        public bool Equals(AlnevanMatrix other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is AlnevanMatrix other && this == other;
        }

        public override int GetHashCode()
        {
            return (M11, M12, M21, M22, OffsetX, OffsetY).GetHashCode();
        }
    }
}
