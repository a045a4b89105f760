/*
 * An ordered collection of PathEvent items. It is built either empty under a given name or over an
 * existing property collection, and PathEvent.Create wraps each stored node.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class PathEventCollection : PropertiedCollection<PathEvent>
	{
		public PathEventCollection(string collectionName) : base(collectionName, PathEvent.Create)
		{
		}

		public PathEventCollection(PropertyCollection properties) : base(properties, PathEvent.Create)
		{
        }
	}
}
