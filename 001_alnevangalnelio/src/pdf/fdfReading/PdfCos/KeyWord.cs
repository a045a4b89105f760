namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// The PDF keywords the FDF reader acts on; any other bare word is Undefined.
  /// </summary>
  public enum KeyWord
  {
    Undefined,
    Obj,
    EndObj,
    Stream,
    EndStream,
    Trailer,
    XRef,
    StartXRef,
    R
  }
}
