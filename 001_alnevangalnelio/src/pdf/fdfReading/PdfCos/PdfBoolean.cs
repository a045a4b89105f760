/*
 * Wraps a parsed true or false keyword, and ToString gives that same word back as PDF syntax.
 */
namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  public class PdfBoolean : PdfBase
  {
    public bool BooleanValue;

    public PdfBoolean(bool BooleanValue)
    {
      this.BooleanValue = BooleanValue;
    }

    public override string ToString() => BooleanValue ? "true" : "false";

    public override string TypeToString() => "Boolean";
  }
}
