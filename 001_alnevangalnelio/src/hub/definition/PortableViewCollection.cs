/*
 * An ordered collection of PortableView items, created either empty under a name or over existing
 * properties. The private factory createPortableView wraps each stored node as a PortableView.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class PortableViewCollection : PropertiedCollection<PortableView>
	{
		public PortableViewCollection(string collectionName) : base(collectionName, createPortableView)
		{
		}

		public PortableViewCollection(PropertyCollection properties) : base(properties, createPortableView)
		{
		}

		private static PortableView createPortableView(PropertyCollection properties)
		{
			return new PortableView(properties);
		}
	}
}
