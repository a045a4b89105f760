/*
 * Converts between strings and hex digits. Decode turns each pair of hex digits into a byte,
 * DecodeString reads those bytes as UTF-8, and ToHexString writes the UTF-16 little-endian bytes
 * of a string as uppercase pairs, so the two directions use different text encodings.
 */
using System;
using System.Text;

namespace alnevan.galnelio.utility
{
    public static class HexadecimalEncoding
    {
        public static byte[] Decode(string hexString)
        {
            // An odd-length input drops its last digit; "ABC" yields the single byte 0xAB.
            var outputBytes = new byte[hexString.Length / 2];
            for (var i = 0; i < outputBytes.Length; i++)
            {
                outputBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return outputBytes;
        }

        public static string DecodeString(string hexString)
        {
            var inputBytes = Decode(hexString);
            return Encoding.UTF8.GetString(inputBytes, 0, inputBytes.Length);
        }

        public static string ToHexString(string str)
        {
            var sb = new StringBuilder();
            foreach (byte b in Encoding.Unicode.GetBytes(str))
            {
                // 'A' becomes "4100", because Encoding.Unicode writes the low byte first.
                sb.Append(b.ToString("X2"));
            }
            return (sb.ToString());
        }
    }
}
