using System.Globalization;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// Static class its only used to parse numbers in the PdfCos codes.
  /// </summary>
  public static class NumFormatInfo
  {
    /// <summary>
    /// Parses numbers with '.' as the decimal separator whatever the current culture is.
    /// </summary>
    public static NumberFormatInfo PeriodDecSep { get; private set; }

    static NumFormatInfo()
    {
      PeriodDecSep = new NumberFormatInfo() { NumberDecimalSeparator = "." };
    }
  }
}
