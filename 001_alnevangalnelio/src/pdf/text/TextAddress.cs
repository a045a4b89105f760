/*
 * Identifies a character in a page's structured text by block, line and character index, and
 * orders addresses by those indices in that order so selections and search hits can be compared.
 * Relational operators compare field by field and expect both operands to be non-null. == and !=
 * also accept nulls, and equality is by value. Increment walks forward through a
 * PageStructuredText, wrapping to the next line and block and returning null past the last block.
 */
using System;

namespace alnevan.galnelio.pdf.text
{
    public class TextAddress : IComparable<TextAddress>, IEquatable<TextAddress>
    {
        public TextAddress(int blockIndex, int lineIndex, int charIndex)
        {
            BlockIndex = blockIndex;
            LineIndex = lineIndex;
            CharIndex = charIndex;
        }
        public int BlockIndex { get; }
        public int LineIndex { get; }
        public int CharIndex { get; }

        /// <summary>
        /// Built only on &lt; and &gt;. For example, (1,2,3) against (1,3,0) returns -1 because the
        /// line index decides before the character index is looked at.
        /// </summary>
        public int CompareTo(TextAddress other)
        {
            if (this < other) return -1;
            if (this > other) return 1;
            return 0;
        }

        /// <summary>
        /// The first differing index decides; if all three are equal the result is false.
        /// </summary>
        public static bool operator >(TextAddress first, TextAddress second)
        {
            if (first.BlockIndex > second.BlockIndex) return true;
            if (first.BlockIndex < second.BlockIndex) return false;
            if (first.LineIndex > second.LineIndex) return true;
            if (first.LineIndex < second.LineIndex) return false;
            if (first.CharIndex > second.CharIndex) return true;
            
            return false;
        }

        /// <summary>
        /// Differs from &gt; only at the last step, where equal character indices count as true.
        /// </summary>
        public static bool operator >=(TextAddress first, TextAddress second)
        {
            if (first.BlockIndex > second.BlockIndex) return true;
            if (first.BlockIndex < second.BlockIndex) return false;
            if (first.LineIndex > second.LineIndex) return true;
            if (first.LineIndex < second.LineIndex) return false;
            if (first.CharIndex >= second.CharIndex) return true;

            return false;
        }

        /// <summary>
        /// Mirror of &gt;. Block, then line, then character decide, and equal addresses give false.
        /// </summary>
        public static bool operator <(TextAddress first, TextAddress second)
        {
            if (first.BlockIndex > second.BlockIndex) return false;
            if (first.BlockIndex < second.BlockIndex) return true;
            if (first.LineIndex > second.LineIndex) return false;
            if (first.LineIndex < second.LineIndex) return true;
            if (first.CharIndex < second.CharIndex) return true;

            return false;
        }

        /// <summary>
        /// Like &lt; except that equal character indices give true.
        /// </summary>
        public static bool operator <=(TextAddress first, TextAddress second)
        {
            if (first.BlockIndex > second.BlockIndex) return false;
            if (first.BlockIndex < second.BlockIndex) return true;
            if (first.LineIndex > second.LineIndex) return false;
            if (first.LineIndex < second.LineIndex) return true;
            if (first.CharIndex <= second.CharIndex) return true;

            return false;
        }

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise all three indices must match.
        /// </summary>
        public static bool operator ==(TextAddress first, TextAddress second)
        {
            if (ReferenceEquals(first, null) && ReferenceEquals(second, null)) return true;

            if (ReferenceEquals(first, null) || ReferenceEquals(second, null)) return false;

            return first.CharIndex == second.CharIndex && first.LineIndex == second.LineIndex && first.BlockIndex == second.BlockIndex;
        }

        public static bool operator !=(TextAddress first, TextAddress second)
        {
            if (ReferenceEquals(first, null) && ReferenceEquals(second, null)) return false;

            if (ReferenceEquals(first, null) || ReferenceEquals(second, null)) return true;

            return first.CharIndex != second.CharIndex || first.LineIndex != second.LineIndex || first.BlockIndex != second.BlockIndex;
        }

        /// <summary>
        /// Moves one character forward. On a 5-character line, (0,0,4) becomes (0,0,5), which is
        /// past the end, so it wraps to (0,1,0). If block 0 has only one line it becomes (1,0,0).
        /// If there is no block 1 it returns null.
        /// </summary>
        public TextAddress Increment(PageStructuredText page)
        {
            var blockIndex = BlockIndex;
            var lineIndex = LineIndex;
            var charIndex = CharIndex + 1;

            // Each level wraps at most once, and its check uses the current block and line
            // indices.
            if (page.Blocks[blockIndex].Lines[lineIndex].Chars.Count <= charIndex)
            {
                charIndex = 0;
                lineIndex += 1;
            }

            if (page.Blocks[blockIndex].Lines.Count <= lineIndex)
            {
                lineIndex = 0;
                blockIndex += 1;
            }

            if (page.Blocks.Count <= blockIndex)
            {
                return null;
            }

            return new TextAddress(blockIndex, lineIndex, charIndex);
        }

        /// <summary>
        /// Compares all three indices; other must be non-null.
        /// </summary>
        public bool Equals(TextAddress other)
        {
            return CharIndex == other.CharIndex && LineIndex == other.LineIndex && BlockIndex == other.BlockIndex;
        }

        /// <summary>
        /// Mixes the three indices with a multiply-and-add pattern so that addresses equal under
        /// Equals get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            // Maybe overkill 🤷🏼‍♂️
            return ((unchecked(-1245712658 * -1521134295) + BlockIndex.GetHashCode()) * -1521134295 + LineIndex.GetHashCode()) * -1521134295 + CharIndex.GetHashCode();
        }

        public override string ToString()
        {
            return $"Block: {BlockIndex}, Line: {LineIndex}, CharIndex: {CharIndex}";
        }

        /// <summary>
        /// A null or a non-TextAddress falls through to object's reference equality, which is false
        /// for them.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (obj is TextAddress ta)
                {
                    return Equals(ta);
                }
            }

            return base.Equals(obj);
        }
    }
}
