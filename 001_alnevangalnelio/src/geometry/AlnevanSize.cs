/*
 * Represents a mutable width and height with exact equality, an Empty value of zero by zero, and
 * invariant-culture text such as 2,3.
 */
using System;
using System.Globalization;

namespace alnevan.galnelio.geometry
{
    /// <summary>
    /// A width and height in page or canvas space.
    /// </summary>
    public struct AlnevanSize : IEquatable<AlnevanSize>
    {
        public AlnevanSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }

        public double Height { get; set; }

        /// <summary>
        /// Both sides must be zero, so 0 by 5 is not empty; default(AlnevanSize) equals Empty.
        /// </summary>
        public bool IsEmpty => Width == 0 && Height == 0;

        public static AlnevanSize Empty => new AlnevanSize(0, 0);

        public static explicit operator AlnevanVector(AlnevanSize size)
        {
            // The sides become the X and Y of the vector unchanged. Converting back through
            // AlnevanVector takes absolute values, so a negative side would come back positive.
            return new AlnevanVector(size.Width, size.Height);
        }

        public static bool operator ==(AlnevanSize size1, AlnevanSize size2)
        {
            return size1.Width == size2.Width && size1.Height == size2.Height;
        }

        public static bool operator !=(AlnevanSize size1, AlnevanSize size2)
        {
            return !(size1 == size2);
        }

        public bool Equals(AlnevanSize other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is AlnevanSize other && this == other;
        }

        public override int GetHashCode()
        {
            return (Width, Height).GetHashCode();
        }

        public override string ToString()
        {
            return Width.ToString(CultureInfo.InvariantCulture) + "," + Height.ToString(CultureInfo.InvariantCulture);
        }
    }
}
