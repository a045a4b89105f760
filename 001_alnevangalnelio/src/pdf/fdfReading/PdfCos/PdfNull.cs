/*
 * The null object; PdfBase.Empty is one shared instance of it.
 */
namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
    public class PdfNull : PdfBase
    {
        public override string ToString() => "null";

        public override string TypeToString() => "Null";
    }
}
