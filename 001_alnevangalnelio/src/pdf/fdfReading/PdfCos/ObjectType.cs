namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
    /// <summary>
    /// What an indirect object holds: nothing yet, a dictionary, a dictionary with a stream, or any
    /// other value.
    /// </summary>
    public enum ObjectType
    {
        Empty,
        Dictionary,
        Stream,
        Other
    }
}
