/*
 * Holds a page's text as blocks of lines of characters, addressed by TextAddress (block, line,
 * char index), and finds, hit-tests and selects text in it. Search scans each line's Text
 * case-insensitively with the KMP matcher in StringExtensions, so positions in Text are used as
 * indices into that line's Chars. GetSelectionQuads and GetSelectedText share one walk: earlier
 * address first, then the rest of the first block, whole blocks between, the lines before the last
 * and the characters of that last line. SortBlocks reorders Blocks, so addresses taken earlier
 * then point at other text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Text;
using System.Linq;
using alnevan.galnelio.geometry;
using static alnevan.galnelio.pdf.text.StringExtensions;

namespace alnevan.galnelio.pdf.text
{
    /// <summary>
    /// PageBbox.Quad, PageChar.Quad and ReOrderPoints all give the Upper corners the smaller Y.
    /// Because Quad is a struct, each property that returns one hands out a copy.
    /// </summary>
    public struct Quad
    {
        public AlnevanPoint LowerLeft;
        public AlnevanPoint UpperLeft;
        public AlnevanPoint UpperRight;
        public AlnevanPoint LowerRight;

        public Quad(AlnevanPoint lowerLeft, AlnevanPoint upperLeft, AlnevanPoint upperRight, AlnevanPoint lowerRight)
        {
            LowerLeft = lowerLeft;
            UpperLeft = upperLeft;
            UpperRight = upperRight;
            LowerRight = lowerRight;
        }

        /// <summary>
        /// Splits the quad along the LowerLeft–UpperRight diagonal and tests both triangles. A
        /// point on any edge, the diagonal included, counts as inside, because a zero sign is
        /// neither negative nor positive.
        /// </summary>
        public bool Contains(AlnevanPoint point)
        {
            // Check each triangle using the Barycentric technique
            // Triangle 1: lowerLeft, upperLeft, upperRight
            // Triangle 2: lowerLeft, upperRight, lowerRight
            return PointInTriangle(point, LowerLeft, UpperLeft, UpperRight) ||
                   PointInTriangle(point, LowerLeft, UpperRight, LowerRight);
        }

        /// <summary>
        /// Each sign is a cross product telling which side of an edge the point lies on; the point
        /// is inside or on the border unless the signs include both a negative and a positive. For
        /// example, A(0,0), B(0,10), C(10,10) and point (2,5) give -20, -50 and -30, so the result
        /// is true. If A, B and C coincide, every sign is zero and any point gives true.
        /// </summary>
        private static bool PointInTriangle(AlnevanPoint pt, AlnevanPoint A, AlnevanPoint B, AlnevanPoint C)
        {
            // helper function for contains
            double d1 = sign(pt, A, B);
            double d2 = sign(pt, B, C);
            double d3 = sign(pt, C, A);

            bool has_neg = (d1 < 0) || (d2 < 0) || (d3 < 0);
            bool has_pos = (d1 > 0) || (d2 > 0) || (d3 > 0);

            return !(has_neg && has_pos);

            // sub-helper functions for Contains
            double sign(AlnevanPoint p1, AlnevanPoint p2, AlnevanPoint p3)
            {
                return (p1.X - p3.X) * (p2.Y - p3.Y) - (p2.X - p3.X) * (p1.Y - p3.Y);
            }
        }

        /// <summary>
        /// Convert a Quad to a rectangle, for use elsewhere
        /// </summary>
        /// <returns></returns>
        public AlnevanRect ToRect()
        {
            return new AlnevanRect(LowerLeft, UpperRight);
        }

        public AlnevanPoint[] ToPointsArray()
        {
            return new[]
            {
                LowerLeft,
                LowerRight,
                UpperLeft,
                UpperRight,
            };
        }

        /// <summary>
        /// Re-arranges the points into the order UL, LL, LR, UR.
        /// </summary>
        /// <param name="inputQuad"></param>
        /// <returns></returns>
        public static Quad ReOrderPoints(Quad inputQuad)
        {
            // these are the 4 corners as quad corners, but not in order
            var allPoints = inputQuad.ToPointsArray();

            // overall min x and y, and max y
            // 8 values 4 points, normalise x/y
            // UL would be minx, maxy, then BR = maxx minY
            // UR = maxx, maxy, BL = minxminy = stays

            var minX = allPoints.Min(p => p.X);
            var minY = allPoints.Min(p => p.Y);
            var maxX = allPoints.Max(p => p.X);
            var maxY = allPoints.Max(p => p.Y);

            // Returns the axis-aligned box around the four corners, not the original shape. For
            // example, a diamond (5,0), (10,5), (5,10), (0,5) becomes LowerLeft (0,10), UpperLeft
            // (0,0), UpperRight (10,0) and LowerRight (10,10).
            return new Quad(new AlnevanPoint(minX, maxY), new AlnevanPoint(minX, minY), new AlnevanPoint(maxX, minY), new AlnevanPoint(maxX, maxY));
        }
    }

    /// <summary>
    /// Blocks is the only state. Every method indexes straight into it, so it must be set and
    /// addresses must be in range, or the list indexers throw.
    /// </summary>
    public class PageStructuredText
    {
        [JsonProperty(PropertyName = "blocks")]
        public List<PageBlock> Blocks { get; set; }

        /// <summary>
        /// Orders blocks top to bottom, then left to right, by the UpperLeft corner of each block's
        /// box, which is (X, Y) from PageBbox. List.Sort is not stable, so blocks with the same
        /// corner may swap places.
        /// </summary>
        public void SortBlocks()
        {
            Blocks.Sort((PageBlock a, PageBlock b) =>
            {
                var q1 = a.BBox.Quad;
                var q2 = b.BBox.Quad;

                int i = q1.UpperLeft.Y.CompareTo(q2.UpperLeft.Y);
                if (i != 0)
                {
                    return i;
                }

                return q1.UpperLeft.X.CompareTo(q2.UpperLeft.X);
            });
        }

        public System.Collections.Generic.IEnumerable<TextSelection> LayoutSortedSearch(string searchText)
        {
            // Materialises every match first so they can be sorted by the upper-left corner of
            // each match's first character, Y before X. This gives layout order even when Blocks
            // is not in layout order.
            var list = new System.Collections.Generic.List<TextSelection>(Search(searchText));
            list.Sort((TextSelection a, TextSelection b) =>
            {
                var q1 = GetTextAddressQuad(a.Start);
                var q2 = GetTextAddressQuad(b.Start);

                int i = q1.UpperLeft.Y.CompareTo(q2.UpperLeft.Y);
                if (i != 0)
                {
                    return i;
                }

                return q1.UpperLeft.X.CompareTo(q2.UpperLeft.X);
            });

            return list;
        }

        /// <summary>
        /// Lazy, so nothing runs until enumeration. A null or empty search text throws
        /// ArgumentNullException only once the first line is reached, so a page with no lines never
        /// throws. Matches never span two lines.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TextSelection> Search(string searchtext)
        {
            for (int blockIndex = 0; blockIndex < Blocks.Count; blockIndex++)
            {

                for (int lineIndex = 0; lineIndex < Blocks[blockIndex].Lines.Count; lineIndex++)
                {
                    var text = Blocks[blockIndex].Lines[lineIndex].Text;

                    foreach (var addr in text.AllIndicesOf(searchtext))
                    {
                        // End is the index of the last matched character, so the range is
                        // inclusive. For example, "world" in the line "Hello World" matches at 6,
                        // giving chars 6 to 10 whatever the case.
                        yield return new TextSelection(new TextAddress(blockIndex, lineIndex, addr),
                                                       new TextAddress(blockIndex, lineIndex, addr + searchtext.Length - 1));
                    }
                }
            }
        }

        /// <summary>
        /// Hit-tests top-down: lines are only tried inside a block whose rect holds the point, and
        /// chars only inside such a line. The first char quad holding the point wins, so a point on
        /// the shared edge of two chars goes to the earlier one. Returns null when no char holds
        /// the point.
        /// </summary>
        public TextAddress GetTextAddress(AlnevanPoint position)
        {
            for (int blockIndex = 0; blockIndex < Blocks.Count; blockIndex++)
            {
                var block = Blocks[blockIndex];
                if (block.BBox.Rect.Contains(position))
                {
                    for (int lineIndex = 0; lineIndex < block.Lines.Count; lineIndex++)
                    {
                        var line = block.Lines[lineIndex];
                        if (line.BBox.Rect.Contains(position))
                        {
                            for (int charIndex = 0; charIndex < line.Chars.Count; charIndex++)
                            {
                                if (line.Chars[charIndex].Quad.Contains(position))
                                {
                                    return new TextAddress(blockIndex, lineIndex, charIndex);
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        public Quad GetTextAddressQuad(TextAddress textAddress)
        {
            // Indexes Blocks, Lines and Chars directly with no range check, so an address out of
            // range throws ArgumentOutOfRangeException.
            return Blocks[textAddress.BlockIndex].Lines[textAddress.LineIndex].Chars[textAddress.CharIndex].Quad;
        }

        public System.Collections.Generic.IEnumerable<Quad> GetSelectionQuads(TextSelection currentSelection)
        {
            // Lazy iterator; a null selection, or one with no End, yields nothing.
            if (currentSelection == null || currentSelection.End == null) yield break;

            var rangeStart = currentSelection.Start;
            var rangeEnd = currentSelection.End;
            // Uses TextAddress's < operator to put the earlier address in rangeStart, so each
            // stage below only moves forward.
            if (rangeEnd < rangeStart)
            {
                var temp = rangeStart;
                rangeStart = rangeEnd;
                rangeEnd = temp;
            }

            // this is a multiple block selection
            if (rangeStart.BlockIndex != rangeEnd.BlockIndex)
            {
                if (rangeStart.LineIndex == 0 && rangeStart.CharIndex == 0)
                {
                    yield return Blocks[rangeStart.BlockIndex].BBox.Quad;
                }
                else
                {
                    if (rangeStart.CharIndex == 0)
                    {
                        yield return Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].BBox.Quad;
                    }
                    else
                    {
                        for (int i = rangeStart.CharIndex; i < Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars.Count; i++)
                        {
                            yield return Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars[i].Quad;
                        }
                    }

                    for (int i = rangeStart.LineIndex + 1; i < Blocks[rangeStart.BlockIndex].Lines.Count; i++)
                    {
                        yield return Blocks[rangeStart.BlockIndex].Lines[i].BBox.Quad;
                    }
                }

                for (int blockIndex = rangeStart.BlockIndex + 1; blockIndex < rangeEnd.BlockIndex; blockIndex++)
                {
                    yield return Blocks[blockIndex].BBox.Quad;
                }
                rangeStart = new TextAddress(rangeEnd.BlockIndex, 0, 0);
            }

            // this is a selection over multiple lines
            if (rangeStart.LineIndex != rangeEnd.LineIndex)
            {
                if (rangeStart.CharIndex == 0)
                {
                    yield return Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].BBox.Quad;
                }
                else
                {
                    for (int i = rangeStart.CharIndex; i < Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars.Count; i++)
                    {
                        yield return Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars[i].Quad;
                    }
                }

                for (int i = rangeStart.LineIndex + 1; i < rangeEnd.LineIndex; i++)
                {
                    yield return Blocks[rangeStart.BlockIndex].Lines[i].BBox.Quad;
                }
                rangeStart = new TextAddress(rangeEnd.BlockIndex, rangeEnd.LineIndex, 0);
            }

            // this is within a single line
            if (rangeStart.CharIndex == 0 && rangeEnd.CharIndex == Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars.Count - 1)
            {
                // A range from char 0 to the line's last char is drawn as the line's box instead
                // of one quad per char.
                yield return Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].BBox.Quad;
            }
            else
            {
                for (int i = rangeStart.CharIndex; i <= rangeEnd.CharIndex; i++)
                {
                    yield return Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars[i].Quad;
                }
            }
        }

        // returns the selected text
        public string GetSelectedText(TextSelection currentSelection)
        {
            if (currentSelection == null || currentSelection.End == null) return null;
            var rangeStart = currentSelection.Start;
            var rangeEnd = currentSelection.End;
            if (rangeEnd < rangeStart)
            {
                var temp = rangeStart;
                rangeStart = rangeEnd;
                rangeEnd = temp;
            }

            // this is now safe to do the actual selection
            StringBuilder sb = new StringBuilder();

            // this is a multiple block selection
            if (rangeStart.BlockIndex != rangeEnd.BlockIndex)
            {
                if (rangeStart.LineIndex == 0 && rangeStart.CharIndex == 0)
                {
                    // A whole block goes in through GetAllTextFromBlock, which adds no line breaks
                    // between its lines or after the block, while the partial paths below end each
                    // line with AppendLine.
                    sb.Append(Blocks[rangeStart.BlockIndex].GetAllTextFromBlock());
                }
                else
                {
                    if (rangeStart.CharIndex == 0)
                    {
                        sb.AppendLine(Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Text);
                    }
                    else
                    {
                        for (int i = rangeStart.CharIndex; i < Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars.Count; i++)
                        {
                            sb.Append(Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars[i]
                                          .Character);
                        }

                        sb.AppendLine();
                    }

                    for (int i = rangeStart.LineIndex + 1; i < Blocks[rangeStart.BlockIndex].Lines.Count; i++)
                    {
                        sb.AppendLine(Blocks[rangeStart.BlockIndex].Lines[i].Text);
                    }
                }

                for (int blockIndex = rangeStart.BlockIndex + 1; blockIndex < rangeEnd.BlockIndex; blockIndex++)
                {
                    sb.Append(Blocks[blockIndex].GetAllTextFromBlock());
                }

                rangeStart = new TextAddress(rangeEnd.BlockIndex, 0, 0);
            }

            // this is a selection over multiple lines
            if (rangeStart.LineIndex != rangeEnd.LineIndex)
            {
                if (rangeStart.CharIndex == 0)
                {
                    sb.AppendLine(Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Text);
                }
                else
                {
                    for (int i = rangeStart.CharIndex; i < Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars.Count; i++)
                    {
                        sb.Append(Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars[i]
                                      .Character);
                    }

                    sb.AppendLine();
                }

                for (int i = rangeStart.LineIndex + 1; i < rangeEnd.LineIndex; i++)
                {
                    sb.AppendLine(Blocks[rangeStart.BlockIndex].Lines[i].Text);
                }

                rangeStart = new TextAddress(rangeEnd.BlockIndex, rangeEnd.LineIndex, 0);
            }

            // this is within a single line
            if (rangeStart.CharIndex == 0 && rangeEnd.CharIndex == Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex]
                    .Chars.Count - 1)
            {
                sb.Append(Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Text);
            }
            else
            {
                // For example, with lines "abcd" and "efgh" in one block, selecting (0,0,2) to
                // (0,1,1) makes the line stage append "cd" and a newline, then this loop adds
                // "ef".
                for (int i = rangeStart.CharIndex; i <= rangeEnd.CharIndex; i++)
                {
                    sb.Append(Blocks[rangeStart.BlockIndex].Lines[rangeStart.LineIndex].Chars[i].Character);
                }
            }

            return sb.ToString();
        }
    }

    static class StringExtensions
    {
        /// <summary>
        /// Lowercases both strings with the invariant culture so matching ignores case. A null or
        /// empty pattern throws ArgumentNullException here at the call, while the returned sequence
        /// itself is lazy.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<int> AllIndicesOf(this string text, string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                throw new ArgumentNullException(nameof(pattern));
            }

            return text.ToLowerInvariant().Kmp(pattern.ToLowerInvariant());
        }

        /// <summary>
        /// Knuth–Morris–Pratt algorithm
        /// https://www.dotnetperls.com/kmp
        /// </summary>
        private static System.Collections.Generic.IEnumerable<int> Kmp(
            this string text,
            string pattern)
        {
            // i walks the text and j counts the pattern chars matched so far. After a full match,
            // j falls back through lps instead of to zero, so overlapping matches are reported:
            // "aa" in "aaa" yields 0 and 1. Empty text yields nothing.
            var M = pattern.Length;
            var N = text.Length;
            var lps = LongestPrefixSuffix(pattern);

            // Walk through text string
            int i = 0;
            int j = 0;
            while (i < N)
            {
                if (pattern[j] == text[i])
                {
                    j++;
                    i++;
                }
                if (j == M)
                {
                    // i is already one past the last matched char, so i - j is where the match
                    // starts.
                    yield return i - j;
                    j = lps[j - 1];
                }
                else if (i < N && pattern[j] != text[i])
                {
                    // On a mismatch, a partial match falls back to its longest border without
                    // moving i back; with nothing matched, i just advances.
                    if (j != 0)
                    {
                        j = lps[j - 1];
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// lps[i] is the length of the longest proper prefix of pattern[0..i] that is also its
        /// suffix, and index holds that length for the previous position. For example, "abab" gives
        /// 0, 0, 1, 2.
        /// </summary>
        static int[] LongestPrefixSuffix(string pattern)
        {
            var lps = new int[pattern.Length];
            var index = 0;
            for (var i = 1; i < pattern.Length;)
            {
                if (pattern[i] == pattern[index])
                {
                    index++;
                    lps[i] = index;
                    i++;
                }
                else
                {
                    if (index != 0)
                    {
                        index = lps[index - 1];
                    }
                    else
                    {
                        lps[i] = index;
                        i++;
                    }
                }
            }
            return lps;
        }
    }
}
