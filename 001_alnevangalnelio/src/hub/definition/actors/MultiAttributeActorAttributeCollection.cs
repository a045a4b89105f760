/*
 * Ordered collection of MultiAttributeActorAttribute entries, named by the caller or built from
 * stored properties, with MultiAttributeActorAttribute.Create wrapping each entry.
 */
namespace alnevan.galnelio.hub.definition.actors
{
    using property;

    public class MultiAttributeActorAttributeCollection :
        PropertiedCollection<MultiAttributeActorAttribute>
    {
        public MultiAttributeActorAttributeCollection(string collectionName) : base(collectionName,
            MultiAttributeActorAttribute.Create)
        {
        }

        public MultiAttributeActorAttributeCollection(PropertyCollection properties) : base(properties,
            MultiAttributeActorAttribute.Create)
        {
        }
    }
}
