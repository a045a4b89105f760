/*
 * Ordered collection of Activity entries, built from a fresh name or from existing properties,
 * with Activity.Create turning each stored entry into an Activity.
 */
namespace alnevan.galnelio.hub.definition.activity
{
    using property;

    public class ActivityCollection :
        PropertiedCollection<Activity>
    {
        public ActivityCollection(string name) : base(name, Activity.Create)
        {
        }

        public ActivityCollection(PropertyCollection properties) : base(properties, Activity.Create)
        {
        }
    }
}
