namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// A reference "n 0 R" to indirect object n.
  /// </summary>
  public class PdfReference : PdfBase
  {
    public int ToObjectRefNo { get; }

    public PdfReference(int ObjectRefNo)
    {
      ToObjectRefNo = ObjectRefNo;
    }

    public override string ToString() => ToObjectRefNo + " 0 R";

    public override string TypeToString() => "Reference";
  }
}
