/*
 * Where a viewer sits in a document: zoom, horizontal and vertical offsets, page, and an OldFile
 * name.
 */
namespace alnevan.galnelio.pdf.utils
{
    public interface IDocumentPosition
    {
        double Zoom { get; set; }
        double HorizontalPosition { get; set; }
        double VerticalPosition { get; set; }
        int Page { get; set; }
        string OldFile { get; set; }
    }
}
