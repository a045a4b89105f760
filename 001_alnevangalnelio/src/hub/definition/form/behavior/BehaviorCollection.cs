/*
 * Typed collection of behaviors that uses Behavior.Create to build each entry, whether it starts
 * empty under a name or wraps stored properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form.behavior
{
    public class BehaviorCollection : PropertiedCollection<Behavior>
    {
        public BehaviorCollection(string collectionName)
            : base(collectionName, Behavior.Create)
        {
        }

        public BehaviorCollection(PropertyCollection properties)
            : base(properties, Behavior.Create)
        {
        }
    }
}
