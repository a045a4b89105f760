/*
 * Attribute names for pins: the list, source document, id, page, rotation, the first box
 * coordinates and author contact.
 */
namespace alnevan.galnelio.annotations;
#pragma warning disable CA1707

public static class PinAttribute
{
    public const string Pins = "Pins";
    public const string SourceDocument = "SourceDocument";
    public const string PinId = "PinId";
    public const string Page = "Page";
    public const string PageRotation = "PageRotation";
    public const string BoxX1 = "BoxX1";
    public const string BoxY1 = "BoxY1";
    public const string AuthorContact = "AuthorContact";
}
