namespace alnevan.galnelio.pdf.fdf
{
	// ReSharper disable InconsistentNaming

	public class FdfEnums
	{
		public enum AnnotationSubType
		{
			Text,
			Link,
			FreeText,
			Line,
			Square,
			Circle,
			Polygon,
			PolyLine,
			Highlight,
			Underline,
			Squiggly,
			StrikeOut,
			Stamp,
			Caret,
			Ink,
			Popup,
			FileAttachment,
			Sound,
			Movie,
			Widget,
			Screen,
			PrinterMark,
			TrapNet,
			Watermark,
			Redact
		}

		public enum BorderStyle
		{
			Solid,
			Dashed,
			Beveled,
			Inset,
			Underline
		}

		/// <summary>
		/// Indexed by BorderStyle, so these letters must stay in the same order as that enum's
		/// members.
		/// </summary>
		public static readonly string[] BorderCodeLetter = { "S", "D", "B", "I", "U" };
	}
}
