namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// A PDF name; NameValue keeps its leading '/', as in "/Annot".
  /// </summary>
  public class PdfName : PdfBase
  {
    public string NameValue;

    public PdfName(string NameValue)
    {
      this.NameValue = NameValue.StartsWith("/") ? NameValue : "/" + NameValue;
    }

    public override string ToName => NameValue;

    public override string ToString() => NameValue;

    public override string TypeToString() => "Name";
  }
}
