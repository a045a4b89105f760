using System;
using System.IO;
using System.IO.Compression;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// A numbered object "n 0 obj ... endobj" of the file, read from its file position.
  /// </summary>
  public class PdfIndirectObject
  {
    public BaseDocument Document { get; }
    public int ObjectNumber { get; set; }
    public long FilePosition { get; }
    public ObjectType ObjectType { get; private set; } = ObjectType.Empty;
    public PdfDictionary Dictionary { get; private set; }
    public PdfBase Value { get; private set; }

    /// <summary>
    /// Where the stream data starts and how many bytes it has, for stream objects.
    /// </summary>
    public long StreamPosition { get; private set; }
    public long StreamLength { get; private set; }

    public PdfIndirectObject(BaseDocument Document, int ObjectNumber, int FilePosition)
    {
      this.Document = Document;
      this.ObjectNumber = ObjectNumber;
      this.FilePosition = FilePosition;
    }

    public string PdfObjectType => Dictionary?.FindValue("/Type").ToName;

    public string ObjectSubtypeToString() => Dictionary?.FindValue("/Subtype").ToName;

    /// <summary>
    /// Reads the object header and value. A stream object stops at the start of its data; call
    /// GetStreamLength to move past it.
    /// </summary>
    public void ReadObject()
    {
      var parser = Document.ParseFile;
      Document.SetFilePosition(FilePosition);
      if (!(parser.ParseNextItem() is PdfInteger number) || !(parser.ParseNextItem() is PdfInteger)
          || parser.ParseNextItem().ToKeyWord != KeyWord.Obj)
        throw new ApplicationException("Invalid PDF file: no object header at position " + FilePosition);
      ObjectNumber = number.IntValue;

      var value = parser.ParseNextItem();
      if (value is PdfDictionary dictionary)
      {
        Dictionary = dictionary;
        ObjectType = ObjectType.Dictionary;
      }
      else
      {
        Value = value;
        ObjectType = ObjectType.Other;
      }

      var keyWord = parser.ParseNextItem().ToKeyWord;
      if (keyWord == KeyWord.Stream && Dictionary != null)
      {
        ObjectType = ObjectType.Stream;
        // The keyword is followed by CR LF or LF before the data.
        var position = parser.Position;
        if (parser.NextChar == '\r')
        {
          var stream = Document.PdfBinaryReader.BaseStream;
          if (stream.ReadByte() == '\n')
            position++;
          stream.Position = position;
        }
        StreamPosition = position;
      }
      else if (keyWord != KeyWord.EndObj)
      {
        throw new ApplicationException("Invalid PDF file: object " + ObjectNumber + " has no endobj");
      }
    }

    /// <summary>
    /// Finds the length of the stream data, from /Length or else by looking for endstream, and
    /// leaves the file after the object's endobj.
    /// </summary>
    public void GetStreamLength()
    {
      var parser = Document.ParseFile;
      if (Dictionary.FindValue("/Length") is PdfInteger length)
      {
        parser.SetPosition(StreamPosition + length.IntValue);
        if (parser.ParseNextItem().ToKeyWord == KeyWord.EndStream)
        {
          StreamLength = length.IntValue;
          parser.ParseNextItem();
          return;
        }
      }

      StreamLength = findEndStream() - StreamPosition;
      parser.SetPosition(StreamPosition + StreamLength);
      parser.ParseNextItem();
      parser.ParseNextItem();
    }

    private long findEndStream()
    {
      var stream = Document.PdfBinaryReader.BaseStream;
      var marker = "endstream";
      stream.Position = StreamPosition;
      var matched = 0;
      int ch;
      while ((ch = stream.ReadByte()) != -1)
      {
        matched = ch == marker[matched] ? matched + 1 : (ch == marker[0] ? 1 : 0);
        if (matched == marker.Length)
          return stream.Position - marker.Length;
      }
      throw new ApplicationException("Invalid PDF file: object " + ObjectNumber + " has no endstream");
    }

    /// <summary>
    /// Inflates zlib (FlateDecode) data: DeflateStream reads bare deflate data, so the two zlib
    /// header bytes are skipped, and the checksum after the data is left unread.
    /// </summary>
    public static byte[] FlateDecode(byte[] data)
    {
      using (var input = new MemoryStream(data, 2, data.Length - 2))
      using (var zlib = new DeflateStream(input, CompressionMode.Decompress))
      using (var output = new MemoryStream())
      {
        zlib.CopyTo(output);
        return output.ToArray();
      }
    }
  }
}
