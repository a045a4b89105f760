/*
 * Ordered collection of ReferenceLink items, created empty under a name or built over existing
 * properties. Its factory wraps each item's property collection in a ReferenceLink.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition;

public class ReferenceLinkCollection : PropertiedCollection<ReferenceLink>
{
    public ReferenceLinkCollection(string name) : base(name, createReferenceLink) { }
    public ReferenceLinkCollection(PropertyCollection properties) : base(properties, createReferenceLink) { }

    private static ReferenceLink createReferenceLink(PropertyCollection properties) =>
        new ReferenceLink(properties);
}
