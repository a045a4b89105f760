/*
 * Decodes the hex-encoded, zlib-compressed text stored in BAX elements. FromHex turns the hex
 * string into bytes. DecodeRaw then checks the two-byte zlib header, inflates the rest with
 * DeflateStream, and reads the result as text.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.pdf.fdfReading.Bax
{
    using System.IO;
    using System.IO.Compression;

    internal static class RawEncoding
    {

        public static string DecodeRaw(string raw)
        {
            if (raw == null)
            {
                return null;
            }

            string result;
            byte[] bytes = RawEncoding.FromHex(raw);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (MemoryStream compressedStream = new MemoryStream(bytes))
                {
                    compressedStream.Position = 0L;
                    // Both header bytes have to match, or an exception is thrown. Reading them
                    // also moves the stream past them, which DeflateStream needs because it
                    // expects raw deflate data without the zlib header.
                    if (compressedStream.ReadByte() != 120 || compressedStream.ReadByte() != 156)
                    {
                        throw new Exception("Incorrect zlib header");
                    }

                    using (DeflateStream deflateStream = new DeflateStream(compressedStream, CompressionMode.Decompress, true))
                    {
                        deflateStream.CopyTo(memoryStream);
                    }
                }

                memoryStream.Position = 0L;
                // StreamReader detects the encoding from a byte order mark and otherwise assumes
                // UTF-8.
                using (StreamReader streamReader = new StreamReader(memoryStream))
                {
                    result = streamReader.ReadToEnd();
                }
            }

            return result;
        }

        /// <summary>
        /// Dashes are removed first, so "4A-3F" and "4A3F" give the same two bytes. An odd trailing
        /// digit is ignored, and a non-hex pair throws.
        /// </summary>
        public static byte[] FromHex(string hex)
        {
            hex = hex.Replace("-", "");
            byte[] array = new byte[hex.Length / 2];
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return array;
        }

    }
}
