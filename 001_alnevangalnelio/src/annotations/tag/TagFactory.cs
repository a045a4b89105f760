using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations.tag;

/// <summary>
/// Builds the tags of an annotation from their stored property nodes.
/// </summary>
public static class TagFactory
{
    public static Tag Create(PropertyCollection properties)
    {
        return new Tag(properties);
    }
}
