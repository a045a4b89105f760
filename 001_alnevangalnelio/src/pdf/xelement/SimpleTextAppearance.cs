/*
 * Provides helpers for Base64 text over UTF-8 bytes and for turning a hex string into bytes, two
 * digits per byte; the constructor ignores its argument.
 */
using System;
using System.Text;

namespace alnevan.galnelio.pdf.xelement

{
    public class SimpleTextAppearance
    {
        public SimpleTextAppearance(string appearance)
        {
            
        }

        private static string Base64StringEncode(string originalString)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(originalString));
        }
        private static string Base64StringDecode(string encodedString)
        {
            var bytes = Convert.FromBase64String(encodedString);
            return Encoding.UTF8.GetString(bytes);
        }

        private static byte[] StringToByteArrayFastest(string hex)
        {
            if (hex.Length % 2 == 1)
                throw new Exception("The binary key cannot have an odd number of digits");

            var arr = new byte[hex.Length >> 1];
            int i = hex.Length >> 1;
            for (int p = 0; p < i; ++p)
            {
                // Byte p takes the digit at 2p as its high nibble and the digit at 2p+1 as its low
                // nibble, so "1F" gives (1 << 4) + 15 = 31.
                arr[p] = (byte)((GetHexVal(hex[p << 1]) << 4) + (GetHexVal(hex[(p << 1) + 1])));
            }
            return arr;
        }

        private static int GetHexVal(char hex)
        {
            int val = (int)hex;
            //For uppercase A-F letters:
            return val - (val < 58 ? 48 : 55);
        }
    }

}
