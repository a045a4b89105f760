using alnevan.galnelio.property;

namespace alnevan.galnelio.triggers
{
    /// <summary>
    /// The triggers of an app, one child property collection each.
    /// </summary>
    public class TriggerCollection : PropertiedCollection<Trigger>
    {
        public TriggerCollection(string collectionName) : base(collectionName) { }

        public TriggerCollection(PropertyCollection properties) : base(properties) { }
    }
}
