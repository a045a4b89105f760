/*
 * Holds one character's text and its four corner coordinates, mapped from JSON, and turns those
 * corners into a Quad or a point array and back. The named corner properties build new points from
 * the int fields on every read, so nothing is cached. Quad reduces the corners to their
 * axis-aligned box.
 */
using Newtonsoft.Json;
using alnevan.galnelio.geometry;
using System;
using System.Linq;

namespace alnevan.galnelio.pdf.text
{
    public class PageChar
    {
        [JsonProperty(PropertyName = "c")]
        public string Character { get; set; }

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "ll_x")]
        public int LowerLeftX { get; set; }

        [JsonProperty(PropertyName = "ll_y")]
        public int LowerLeftY { get; set; }

        [JsonProperty(PropertyName = "ul_x")]
        public int UpperLeftX { get; set; }

        [JsonProperty(PropertyName = "ul_y")]
        public int UpperLeftY { get; set; }

        [JsonProperty(PropertyName = "ur_x")]
        public int UpperRightX { get; set; }

        [JsonProperty(PropertyName = "ur_y")]
        public int UpperRightY { get; set; }

        [JsonProperty(PropertyName = "lr_x")]
        public int LowerRightX { get; set; }

        [JsonProperty(PropertyName = "lr_y")]
        public int LowerRightY { get; set; }

        public AlnevanPoint LowerLeft { get => new AlnevanPoint(LowerLeftX, LowerLeftY); }
        public AlnevanPoint LowerRight { get => new AlnevanPoint(LowerRightX, LowerRightY); }
        public AlnevanPoint UpperLeft { get => new AlnevanPoint(UpperLeftX, UpperLeftY); }
        public AlnevanPoint UpperRight { get => new AlnevanPoint(UpperRightX, UpperRightY); }

        public Quad Quad
        {
            get
            {
                // these are the 4 corners as quad corners, but not in order
                var allPoints = ToPointsArray();

                // overall min x and y, and max y
                // 8 values 4 points, normalise x/y
                // UL would be minx, maxy, then BR = maxx minY
                // UR = maxx, maxy, BL = minxminy = stays

                var minX = allPoints.Min(p => p.X);
                var minY = allPoints.Min(p => p.Y);
                var maxX = allPoints.Max(p => p.X);
                var maxY = allPoints.Max(p => p.Y);

                // The smaller Y goes to the Upper corners. For example, corners (0,10), (8,10),
                // (0,2) and (8,2) give LowerLeft (0,10), UpperLeft (0,2), UpperRight (8,2) and
                // LowerRight (8,10). A tilted character gets its bounding box, not its tilted
                // outline.
                return new Quad(new AlnevanPoint(minX, maxY), new AlnevanPoint(minX, minY), new AlnevanPoint(maxX, minY), new AlnevanPoint(maxX, maxY));
            }
        }

        /// <summary>
        /// Returns LowerLeft, LowerRight, UpperLeft, UpperRight, which is not the order
        /// UpdateFromPointsArray reads.
        /// </summary>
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
        /// Expects exactly four points in the order LowerLeft, UpperLeft, UpperRight, LowerRight,
        /// and throws ArgumentException for null or any other count. Each coordinate is cast to
        /// int, so any fractional part is cut off.
        /// </summary>
        public void UpdateFromPointsArray(AlnevanPoint[] rotatedPoints)
        {
            if (rotatedPoints == null || rotatedPoints.Length != 4)
            {
                throw new ArgumentException("rotatedPoints must contain 4 Points", nameof(rotatedPoints));
            }
            LowerLeftX = (int)rotatedPoints[0].X;
            LowerLeftY = (int)rotatedPoints[0].Y;

            UpperLeftX = (int)rotatedPoints[1].X;
            UpperLeftY = (int)rotatedPoints[1].Y;

            UpperRightX = (int)rotatedPoints[2].X;
            UpperRightY = (int)rotatedPoints[2].Y;

            LowerRightX = (int)rotatedPoints[3].X;
            LowerRightY = (int)rotatedPoints[3].Y;
        }

        public override string ToString()
        {
            return Character;
        }
    }
}
