namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
    /// <summary>
    /// One entry of a PdfDictionary; the key keeps its leading '/'.
    /// </summary>
    public class PdfKeyValue
    {
        public string Key;
        public PdfBase Value;

        public PdfKeyValue(string Key, PdfBase Value)
        {
            this.Key = Key;
            this.Value = Value;
        }
    }
}
