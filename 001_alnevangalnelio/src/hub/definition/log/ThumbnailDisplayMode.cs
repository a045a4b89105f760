/*
 * Two thumbnail display modes; Flat is zero and the default.
 */
namespace alnevan.galnelio.hub.definition.log;

public enum ThumbnailDisplayMode
{
    Flat,

    Raised
}
