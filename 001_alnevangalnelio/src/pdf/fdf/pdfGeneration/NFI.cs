using System.Globalization;

namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// Number format with a period decimal separator, as PDF numbers need whatever the culture.
	/// </summary>
	public static class NFI
	{
		public static NumberFormatInfo PeriodDecSep { get; } = new NumberFormatInfo { NumberDecimalSeparator = ".", NegativeSign = "-" };
	}
}
