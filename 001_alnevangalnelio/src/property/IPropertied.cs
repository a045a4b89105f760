/*
 * Something that exposes a read-only PropertyCollection named Properties.
 */
namespace alnevan.galnelio.property
{
    public interface IPropertied
    {
        PropertyCollection Properties { get; }
    }
}
