/*
 * Holds actions whose items are rebuilt through Action.Create, so each item's type follows its
 * property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation.action
{
    public class ActionCollection : PropertiedCollection<Action>
    {
        public ActionCollection(string collectionName) : base(collectionName, Action.Create)
        {
        }

        public ActionCollection(PropertyCollection properties) : base(properties, Action.Create)
        {
        }
    }
}
