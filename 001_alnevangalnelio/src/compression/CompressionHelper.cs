/*
 * Compresses and uncompresses data in memory with GZip, turning strings into UTF-8 bytes on the
 * way in and back into strings on the way out. Compress and Uncompress choose the method by
 * CompressionType and throw NotSupportedException for any type but GZip; the byte-array methods
 * can also be called directly. copy is a separate buffered stream copy that the other methods here
 * do not call.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace alnevan.galnelio.compression
{
    public static class CompressionHelper
    {
        public static byte[] Compress(string source, CompressionType compressionType)
        {
            if (compressionType == CompressionType.GZip)
            {
                return compressGzip(source);
            }

            throw new NotSupportedException(string.Format("{0} compression type not supported", compressionType.ToString()));
        }

        public static string Uncompress(byte[] source, CompressionType compressionType)
        {
            if (compressionType == CompressionType.GZip)
            {
                return uncompressGzip(source);
            }

            throw new NotSupportedException(string.Format("{0} compression type not supported", compressionType.ToString()));
        }

        private static byte[] compressGzip(string source)
        {
            return CompressBytesGzip(Encoding.UTF8.GetBytes(source));
        }

        public static byte[] CompressBytesGzip(byte[] bytesToCompress)
        {
            using (MemoryStream sourceStream = new MemoryStream(bytesToCompress))
            {
                using (MemoryStream destinationStream = new MemoryStream())
                {
                    // The GZip stream is closed before ToArray so its final block and trailer are
                    // written into destinationStream; MemoryStream.ToArray still works after the
                    // stream is closed.
                    using (GZipStream zipStream = new GZipStream(destinationStream, CompressionMode.Compress))
                    {
                        sourceStream.CopyTo(zipStream);
                    }

                    return destinationStream.ToArray();
                }
            }
        }

        private static string uncompressGzip(byte[] sourceBytes)
        {
            byte[] bytes = UncompressBytesGzip(sourceBytes);
            // Decoded as UTF-8 to match the encoding compressGzip uses.
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }

        public static byte[] UncompressBytesGzip(byte[] sourceBytes)
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                using (MemoryStream inputStream = new MemoryStream(sourceBytes))
                {
                    using (GZipStream gzipStream = new GZipStream(inputStream, CompressionMode.Decompress))
                    {
                        gzipStream.CopyTo(outputStream);
                    }
                }

                return outputStream.ToArray();
            }
        }

        public static void copy(System.IO.Stream source, System.IO.Stream destination)
        {
            byte[] buffer = new byte[4096];
            int bytesRead;

            // Read returns 0 only at end of stream, and only bytesRead bytes are written because a
            // read may fill just part of the buffer; a 10,000-byte source may copy in reads of
            // 4,096, 4,096 and 1,808.
            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) != 0)
            {
                destination.Write(buffer, 0, bytesRead);
            }
        }
    }
}
