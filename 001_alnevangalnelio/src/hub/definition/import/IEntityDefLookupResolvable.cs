/*
 * Implementers expose two strings through parameterless EntityDef and EntityDefLookup methods.
 */
namespace alnevan.galnelio.hub.definition.import;

public interface IEntityDefLookupResolvable
{
    string EntityDef();

    string EntityDefLookup();
}
