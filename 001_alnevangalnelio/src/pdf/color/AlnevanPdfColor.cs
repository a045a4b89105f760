/*
 * Holds a colour as four bytes and converts it to and from packed 0xAARRGGBB integers, hex strings
 * and 0..1 fractions. Equality and hashing compare all four channels, so two colours that differ
 * only in alpha are not equal.
 */
using System;
using System.Globalization;

namespace alnevan.galnelio.pdf.color
{
    /// <summary>
    /// An ARGB colour of PDF markup. The Sc components are the channels as fractions 0..1, the form
    /// PDF colour operators (rg, RG) write.
    /// </summary>
    public struct AlnevanPdfColor : IEquatable<AlnevanPdfColor>
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public float ScA => A / 255f;

        public float ScR => R / 255f;

        public float ScG => G / 255f;

        public float ScB => B / 255f;

        public static AlnevanPdfColor FromArgb(byte a, byte r, byte g, byte b)
        {
            return new AlnevanPdfColor { A = a, R = r, G = g, B = b };
        }

        /// <summary>
        /// From a packed 0xAARRGGBB value.
        /// </summary>
        public static AlnevanPdfColor FromUInt32(uint argb)
        {
            // Each shift moves one channel into the low byte and the cast keeps only that byte:
            // 0x80FF0000 gives A 128, R 255, G 0, B 0.
            return FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        public static AlnevanPdfColor FromScRgb(float a, float r, float g, float b)
        {
            return FromArgb(ToByte(a), ToByte(r), ToByte(g), ToByte(b));
        }

        private static byte ToByte(float component)
        {
            // Values are clamped to 0..1 before scaling, so out-of-range input saturates.
            // Math.Round rounds halves to even: 0.5 gives 127.5, which becomes 128.
            return (byte)Math.Round(Math.Min(Math.Max(component, 0f), 1f) * 255f);
        }

        /// <summary>
        /// Parses "#RRGGBB" or "#AARRGGBB" (the '#' may be left out); six digits give an opaque colour.
        /// </summary>
        public static AlnevanPdfColor ParseHexColor(string hex)
        {
            // TrimStart removes every leading '#', so "##336699" is also accepted.
            var digits = hex.Trim().TrimStart('#');
            if ((digits.Length != 6 && digits.Length != 8)
                || !uint.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
            {
                throw new FormatException("Not a hex colour: " + hex);
            }

            // Six digits get alpha FF: "#336699" becomes 0xFF336699, an opaque colour.
            return FromUInt32(digits.Length == 6 ? 0xFF000000u | value : value);
        }

        public static bool operator ==(AlnevanPdfColor color1, AlnevanPdfColor color2)
        {
            return color1.A == color2.A && color1.R == color2.R && color1.G == color2.G && color1.B == color2.B;
        }

        public static bool operator !=(AlnevanPdfColor color1, AlnevanPdfColor color2)
        {
            return !(color1 == color2);
        }

        public bool Equals(AlnevanPdfColor other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is AlnevanPdfColor other && this == other;
        }

        public override int GetHashCode()
        {
            // Hashes the same four channels that == compares, which keeps the hash consistent with
            // equality.
            return (A, R, G, B).GetHashCode();
        }

        public override string ToString()
        {
            // Alpha comes first, so an opaque colour prints as "#FF336699", which ParseHexColor
            // reads back as the same colour.
            return "#" + A.ToString("X2") + R.ToString("X2") + G.ToString("X2") + B.ToString("X2");
        }
    }
}
