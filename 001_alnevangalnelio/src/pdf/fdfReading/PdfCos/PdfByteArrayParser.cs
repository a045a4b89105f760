namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// Parses PDF objects held in memory, such as a decompressed stream.
  /// </summary>
  public class PdfByteArrayParser : PdfParser
  {
    private readonly byte[] _data;
    private long _position;

    public PdfByteArrayParser(BaseDocument Document, byte[] ByteArray, bool ContentStream)
      : base(Document, ContentStream)
    {
      _data = ByteArray;
      NextChar = ReadChar();
    }

    public override long Position
    {
      get => _position;
      set => _position = value;
    }

    protected override int ReadChar()
    {
      return _position < _data.Length ? _data[_position++] : -1;
    }
  }
}
