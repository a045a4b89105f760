/*
 * An ordered collection of Source entries under the given name or stored properties. Unlike the
 * other collections here, it passes no item factory to its base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.source
{
    public class Sources : PropertiedCollection<Source>
    {
		public Sources(string collectionName) : base(collectionName)
		{
		}
        public Sources(PropertyCollection properties) : base(properties)
        {
        }
    }
}
