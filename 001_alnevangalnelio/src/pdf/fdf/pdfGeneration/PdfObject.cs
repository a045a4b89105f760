namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// A numbered PDF object with its dictionary.
	/// </summary>
	public class PdfObject
	{
		public int ObjectNumber { get; set; }
		public PdfDocument Document { get; }
		public ObjectType ObjectType { get; }
		public PdfDictionary Dictionary { get; }

		/// <param name="pdfObjectType">The /Type name, such as "/XObject", or null for none.</param>
		public PdfObject(int objectNumber, PdfDocument document, ObjectType objectType, string pdfObjectType = null)
		{
			ObjectNumber = objectNumber;
			Document = document;
			ObjectType = objectType;
			Dictionary = new PdfDictionary(this);
			if (!string.IsNullOrEmpty(pdfObjectType))
				Dictionary.Add("/Type", pdfObjectType);
		}

		/// <summary>
		/// A length in user units as PDF points; negate turns the value round (a height drawn down
		/// from a top edge).
		/// </summary>
		public string ToPt(double value, bool negate)
		{
			var points = value * Document.ScaleFactor;
			if (negate)
				points = -points;
			return PdfDictionary.FormatNumber(points);
		}
	}
}
