namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// One entry of a PdfDictionary: the key with its leading '/' and the value as written.
	/// </summary>
	public class PdfKeyValue
	{
		public string Key { get; }
		public object Value { get; set; }

		public PdfKeyValue(string key, object value)
		{
			Key = key;
			Value = value;
		}
	}
}
