/*
 * Enumerations for writing FDF annotations: annotation subtypes, border styles and the bit flags
 * of the /F entry, plus one-letter border style codes.
 */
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
		/// The annotation flag bits of the /F entry.
		/// </summary>
		[System.Flags]
		public enum AnnotationFlags
		{
			/// <summary>
			/// Each flag is a distinct power of two, so they combine with bitwise OR; Print |
			/// ReadOnly is 68.
			/// </summary>
			Invisible = 1,
			Hidden = 2,
			Print = 4,
			NoZoom = 8,
			NoRotate = 16,
			NoView = 32,
			ReadOnly = 64,
			Locked = 128,
			ToggleNoView = 256
		}

		/// <summary>
		/// One letter per BorderStyle member in the same order, so Dashed at position 1 pairs with
		/// "D"; reordering either one breaks the pairing.
		/// </summary>
		public static readonly string[] BorderCodeLetter = { "S", "D", "B", "I", "U" };
	}
}
