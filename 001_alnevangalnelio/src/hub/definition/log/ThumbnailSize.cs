/*
 * Three thumbnail sizes, Small, Medium and Large, valued zero to two.
 */
namespace alnevan.galnelio.hub.definition.log;

public enum ThumbnailSize
{
    Small,

    Medium,

    Large
}
