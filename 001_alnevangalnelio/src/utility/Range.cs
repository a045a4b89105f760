using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// A closed range from Min to Max, both included.
    /// </summary>
    public class Range<T> where T : IComparable<T>
    {
        public Range(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public T Min { get; }

        public T Max { get; }

        /// <summary>A range is valid where Min does not come after Max.</summary>
        public bool IsValid()
        {
            return Min.CompareTo(Max) <= 0;
        }

        /// <summary>Two ranges overlap where they share at least one value.</summary>
        public bool Overlaps(Range<T> other)
        {
            return other != null && Min.CompareTo(other.Max) <= 0 && other.Min.CompareTo(Max) <= 0;
        }

        /// <summary>True where the range overlaps any other range of the list than itself.</summary>
        public bool OverlapsAny(IEnumerable<Range<T>> ranges)
        {
            return ranges != null && ranges.Any(r => !ReferenceEquals(r, this) && Overlaps(r));
        }
    }
}
