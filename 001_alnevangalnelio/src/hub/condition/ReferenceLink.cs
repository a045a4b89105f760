/*
 * A single reference link stored as properties, an entity definition name and a path. Each is read
 * as a string and set through a chaining setter, and the default constructor passes
 * "ReferenceLink" to the base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition;

public class ReferenceLink : Propertied
{
    public ReferenceLink() : base("ReferenceLink") { }
    public ReferenceLink(PropertyCollection properties) : base(properties) { }

    public string EntityDef() => Properties.String("EntityDef");
    public ReferenceLink EntityDef(string entityDef)
    {
        Properties.String("EntityDef", entityDef);
        return this;
    }

    public string Path() => Properties.String("Path");
    public ReferenceLink Path(string path)
    {
        Properties.String("Path", path);
        return this;
    }
}
