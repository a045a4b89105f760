namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// A bare word of the file, such as obj, stream or trailer, or a content stream operator.
  /// </summary>
  public class PdfKeyword : PdfBase
  {
    public string KeywordValue { get; }

    public PdfKeyword(string KeywordValue)
    {
      this.KeywordValue = KeywordValue;
    }

    public override KeyWord ToKeyWord
    {
      get
      {
        switch (KeywordValue)
        {
          case "obj": return KeyWord.Obj;
          case "endobj": return KeyWord.EndObj;
          case "stream": return KeyWord.Stream;
          case "endstream": return KeyWord.EndStream;
          case "trailer": return KeyWord.Trailer;
          case "xref": return KeyWord.XRef;
          case "startxref": return KeyWord.StartXRef;
          case "R": return KeyWord.R;
          default: return KeyWord.Undefined;
        }
      }
    }

    public override string ToString() => KeywordValue;

    public override string TypeToString() => "Keyword";
  }
}
