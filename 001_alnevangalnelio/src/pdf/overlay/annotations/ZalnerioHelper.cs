/*
 * Round-trips text through UTF-8 and Base64, and turns a hex string into bytes.
 */
using System;
using System.Text;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    public static class ZalnerioHelper
    {
        public static string Base64StringEncode(string originalString)
        {
            var base64Bytes = Encoding.UTF8.GetBytes(originalString);
            return Convert.ToBase64String(base64Bytes);
        }

        public static string Base64StringDecode(string encodedString)
        {
            var bytes = Convert.FromBase64String(encodedString);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Each pair of characters becomes one byte, high nibble first. For example, "1F" gives (1
        /// &lt;&lt; 4) + 15 = 31. An odd length throws before any conversion.
        /// </summary>
        public static byte[] StringToByteArrayFastest(string hex)
        {
            if (hex.Length % 2 == 1)
            {
                throw new Exception("The binary key cannot have an odd number of digits");
            }

            var arr = new byte[hex.Length >> 1];

            for (var i = 0; i < hex.Length >> 1; ++i)
            {
                arr[i] = (byte) ((GetHexVal(hex[i << 1]) << 4) + (GetHexVal(hex[(i << 1) + 1])));
            }

            return arr;
        }

        /// <summary>
        /// Subtracts the ASCII offset on either side of ':', so '9' gives 57 - 48 = 9 and 'F' gives
        /// 70 - 55 = 15.
        /// </summary>
        public static int GetHexVal(char hex)
        {
            return hex - (hex < ':' ? 48 : 55);
        }
    }
}
