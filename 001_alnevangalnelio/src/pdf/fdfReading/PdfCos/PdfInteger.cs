/*
 * Holds a parsed integer; the invariant culture keeps ToString to plain digits with a leading '-'
 * whatever the user's number settings.
 */
using System.Globalization;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  public class PdfInteger : PdfBase
  {
    public int IntValue;

    public PdfInteger(int IntValue)
    {
      this.IntValue = IntValue;
    }

    public override string ToString() => IntValue.ToString(CultureInfo.InvariantCulture);

    public override string TypeToString() => "Integer";
  }
}
