namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// Parses PDF objects straight from the document's file; use SetPosition before the first item.
  /// </summary>
  public class PdfFileParser : PdfParser
  {
    public PdfFileParser(BaseDocument Document)
      : base(Document, false)
    {
    }

    public override long Position
    {
      get => Document.PdfBinaryReader.BaseStream.Position;
      set => Document.PdfBinaryReader.BaseStream.Position = value;
    }

    protected override int ReadChar()
    {
      return Document.PdfBinaryReader.BaseStream.ReadByte();
    }
  }
}
