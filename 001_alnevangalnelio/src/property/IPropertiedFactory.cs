/*
 * Builds a Propertied instance from a given PropertyCollection.
 */
namespace alnevan.galnelio.property
{
    public interface IPropertiedFactory
    {
        Propertied Create(PropertyCollection properties);
    }
}
