using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations
{
    /// <summary>
    /// The pin annotations shown with a markup set, each a property node keyed by the PinAttribute names.
    /// </summary>
    public class PinDetailsCollection : PropertiedCollection<Propertied>
    {
        public PinDetailsCollection(PropertyCollection properties) : base(properties, createPinDetails) { }

        private static Propertied createPinDetails(PropertyCollection properties)
        {
            return new Propertied(properties);
        }
    }
}
