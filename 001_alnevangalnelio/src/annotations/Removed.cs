using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations
{
    /// <summary>
    /// The record of an annotation removed from a markup set, kept in its RemovedAnnotations node.
    /// </summary>
    public class Removed : Propertied
    {
        public Removed()
            : base("Removed")
        {
        }

        public Removed(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
