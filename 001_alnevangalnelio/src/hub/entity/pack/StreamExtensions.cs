/*
 * Writes and reads the primitive values of a pack on a Stream in little-endian byte order, using
 * BinaryPrimitives so the bytes do not depend on the machine. Every read goes through readBytes,
 * which loops until the full count has arrived. A stream that ends too early raises a
 * PackException instead of returning partial data.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace alnevan.galnelio.hub.entity.pack;

/// <summary>
/// Little-endian reads and writes of the values a pack holds. A string is its UTF-8 byte count
/// (-1 for null) followed by the bytes.
/// </summary>
public static class StreamExtensions
{
    public static void WriteInt(this Stream stream, int value)
    {
        byte[] buffer = new byte[4];
        BinaryPrimitives.WriteInt32LittleEndian(buffer, value);
        stream.Write(buffer, 0, buffer.Length);
    }

    public static void WriteLong(this Stream stream, long value)
    {
        byte[] buffer = new byte[8];
        BinaryPrimitives.WriteInt64LittleEndian(buffer, value);
        stream.Write(buffer, 0, buffer.Length);
    }

    public static void WriteDecimal(this Stream stream, decimal value)
    {
        // decimal.GetBits gives four ints: low, middle, high, then sign and scale. They are
        // written in that order, and ReadDecimal rebuilds the value from them in the same order.
        foreach (int part in decimal.GetBits(value))
        {
            stream.WriteInt(part);
        }
    }

    public static void WriteGuid(this Stream stream, Guid value)
    {
        // Uses the byte layout of Guid.ToByteArray, in which the first three fields are
        // little-endian; new Guid(bytes) in ReadGuid reverses it.
        stream.Write(value.ToByteArray(), 0, 16);
    }

    public static void WriteString(this Stream stream, string value)
    {
        if (value == null)
        {
            stream.WriteInt(-1);
            return;
        }
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        stream.WriteInt(bytes.Length);
        stream.Write(bytes, 0, bytes.Length);
    }

    public static byte ReadOneByte(this Stream stream)
    {
        int value = stream.ReadByte();
        if (value < 0)
        {
            throw new PackException("Unexpected end of pack");
        }
        return (byte)value;
    }

    public static int ReadInt(this Stream stream)
    {
        return BinaryPrimitives.ReadInt32LittleEndian(readBytes(stream, 4));
    }

    public static long ReadLong(this Stream stream)
    {
        return BinaryPrimitives.ReadInt64LittleEndian(readBytes(stream, 8));
    }

    public static decimal ReadDecimal(this Stream stream)
    {
        return new decimal(new[] { stream.ReadInt(), stream.ReadInt(), stream.ReadInt(), stream.ReadInt() });
    }

    public static Guid ReadGuid(this Stream stream)
    {
        return new Guid(readBytes(stream, 16));
    }

    public static string ReadString(this Stream stream)
    {
        int length = stream.ReadInt();
        // Any negative length reads as null, not only -1, and a length of 0 gives an empty string.
        return length < 0 ? null : Encoding.UTF8.GetString(readBytes(stream, length));
    }

    private static byte[] readBytes(Stream stream, int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            // Stream.Read may return fewer bytes than asked for, so the loop keeps reading; a
            // return of 0 means the stream has ended.
            int last = stream.Read(buffer, read, count - read);
            if (last == 0)
            {
                throw new PackException("Unexpected end of pack");
            }
            read += last;
        }
        return buffer;
    }
}
