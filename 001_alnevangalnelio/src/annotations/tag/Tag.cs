using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations.tag;

/// <summary>
/// A tag on an annotation: a property node named after the tag, such as Tags.Location.
/// </summary>
public class Tag : Propertied
{
    public Tag(string name) : base(name) { }

    public Tag(PropertyCollection properties) : base(properties) { }

}
