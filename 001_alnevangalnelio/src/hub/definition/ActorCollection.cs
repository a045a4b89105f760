/*
 * Ordered collection of actors whose items are built from stored properties by
 * ActorFactory.Create, which picks the concrete actor type.
 */
namespace alnevan.galnelio.hub.definition;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

    public class ActorCollection : PropertiedCollection<Actor>
    {
        public ActorCollection(string name)
            : base(name, ActorFactory.Create)
        {}

        public ActorCollection(PropertyCollection properties)
            : base(properties, ActorFactory.Create)
        {}
    }
